/*
 * HP bar hung above a unit. Init places it over the unit's CapsuleCollider and wires the buff icon
 * manager to the same battle manager and unit. Each Update hides the bar outside combat; otherwise
 * it orients the bar to the battle camera and scales the sprite's width to the unit's remaining HP
 * fraction.
 */
using UnityEngine;

public class UiImageShow_HPBAR : MonoBehaviour
{
	public BattleMain BattleManager;
	public GameObject _3dObject;
	public BaseUnit _Unit;
	public UITEXTTYPE uiTextType;
	public UISprite uiSprite;

	private Transform myTransform;

	public UiImageShow_BuffIconManager _BuffIconMan;

	public ClCamera clcamera;

	private void Start()
	{
	}

	public void Init(GameObject obj)
	{
		myTransform = base.transform;
		_3dObject = obj;
		_Unit = _3dObject.GetComponent<BaseUnit>();
		// Requires a CapsuleCollider on obj; the bar sits 0.4 above its height in local space.
		float height = _3dObject.GetComponent<CapsuleCollider>().height;
		myTransform.localPosition = new Vector3(0f, height + 0.4f, 0f);
		if (_BuffIconMan != null)
		{
			if (BattleManager != null)
			{
				_BuffIconMan.BattleManager = BattleManager;
				// bactive follows bUseBuffListIcon only when a BattleManager is assigned;
				// otherwise it keeps its current value.
				_BuffIconMan.bactive = BattleManager.bUseBuffListIcon;
			}
			if (_Unit != null)
			{
				_BuffIconMan._Unit = _Unit;
			}
		}
	}

	public void ShowText()
	{
		SetTextAndLocalScaleByUiTextType();
	}

	private void SetTextAndLocalScaleByUiTextType()
	{
		if ((bool)BattleManager)
		{
			BattleManager.SetScaleByResolution(myTransform, 0.6f, 0.6f, 0.6f, 0.6f);
		}
		else
		{
			ClHelper.SetScaleByResolution(myTransform, 0.6f, 0.6f, 0.6f, 0.6f);
		}
	}

	private void Update()
	{
		// With no BattleManager the combat check is skipped and the bar always shows.
		if ((bool)BattleManager && BattleManager.BATTLESTATE != EBattleState.BS_COMBAT)
		{
			uiSprite.alpha = 0f;
			return;
		}
		uiSprite.alpha = 1f;
		// The camera comes from GameMain's battle manager when GameMain exists, else from a lazily
		// cached ClCamera; if GameMain's camera is null the rotation is left unchanged.
		if (GameMain.instance != null)
		{
			if (GameMain.instance.BattleManager.clCamera != null)
			{
				if (GameMain.instance.BattleManager.clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_FREE)
				{
					base.gameObject.transform.LookAt(GameMain.instance.BattleManager.clCamera.transform, Vector3.up);
					// Keeps only the y and w components of the look rotation, dropping x and z so
					// the rotation axis is vertical.
					base.gameObject.transform.rotation = new Quaternion(0f, base.gameObject.transform.rotation.y, 0f, base.gameObject.transform.rotation.w);
				}
				else if (GameMain.instance.BattleManager.clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_SIDE)
				{
					if (GameMain.instance.BattleManager.clCamera.ROT_ABOUT > 0f)
					{
						// In side view the y component is 0.3 × ROT_ABOUT / 30: ROT_ABOUT 30 gives
						// 0.3 and −15 gives −0.15.
						base.gameObject.transform.rotation = new Quaternion(0f, 0f + 0.3f * (GameMain.instance.BattleManager.clCamera.ROT_ABOUT / 30f), 0f, 1f);
					}
					else if (GameMain.instance.BattleManager.clCamera.ROT_ABOUT == 0f)
					{
						base.gameObject.transform.rotation = new Quaternion(0f, 0f, 0f, 1f);
					}
					else if (GameMain.instance.BattleManager.clCamera.ROT_ABOUT < 0f)
					{
						base.gameObject.transform.rotation = new Quaternion(0f, 0f + 0.3f * (GameMain.instance.BattleManager.clCamera.ROT_ABOUT / 30f), 0f, 1f);
					}
				}
			}
		}
		else
		{
			if (clcamera == null)
			{
				clcamera = ClCamera.Instance().camera.GetComponent<ClCamera>();
			}
			if (clcamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_FREE)
			{
				base.gameObject.transform.LookAt(clcamera.transform, Vector3.up);
				base.gameObject.transform.rotation = new Quaternion(0f, base.gameObject.transform.rotation.y, 0f, base.gameObject.transform.rotation.w);
			}
			else if (clcamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_SIDE)
			{
				if (clcamera.ROT_ABOUT > 0f)
				{
					base.gameObject.transform.rotation = new Quaternion(0f, 0f + 0.3f * (clcamera.ROT_ABOUT / 30f), 0f, 1f);
				}
				else if (clcamera.ROT_ABOUT == 0f)
				{
					base.gameObject.transform.rotation = new Quaternion(0f, 0f, 0f, 1f);
				}
				else if (clcamera.ROT_ABOUT < 0f)
				{
					base.gameObject.transform.rotation = new Quaternion(0f, 0f + 0.3f * (clcamera.ROT_ABOUT / 30f), 0f, 1f);
				}
			}
		}
		if (_Unit != null)
		{
			if (_Unit.hitPoints > 0f)
			{
				// Example: 30 of 120 hit points gives width 0.25; zero or negative HP pins it at 0
				// instead of a negative width.
				uiSprite.transform.localScale = new Vector3(_Unit.hitPoints / _Unit.maxHitPoints, 1f, 1f);
			}
			else
			{
				uiSprite.transform.localScale = new Vector3(0f, 1f, 1f);
			}
		}
	}
}
