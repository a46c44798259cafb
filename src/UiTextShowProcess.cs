/*
 * Floating label tied to a unit in the 3D scene. Start finds the BattleManager object, and Init
 * points the shared UiPositionHelper cameras at its GUI and game cameras and builds a helper.
 * ShowText places the label over the unit, scales it and runs ShowProcess. ShowProcess re-projects
 * the unit's position each step, adds a growing upward offset and fades the label in and out
 * before destroying it.
 */
using System.Collections;
using UnityEngine;

public class UiTextShowProcess : MonoBehaviour
{
	public GameObject _3dObject;

	public UITEXTTYPE uiTextType;

	private UiPositionHelper uiPositionHelper;

	private UILabel uiLabel;

	private Transform myTransform;

	public bool useFadeInOut;

	private BattleMain battleMain;

	public float alphaDelayTime;

	public float moveUpSpeed = 10f;

	public float alphaSpeed = 1f;

	private void Start()
	{
		battleMain = GameObject.Find("BattleManager").GetComponent<BattleMain>();
	}

	public void Init(GameObject obj)
	{
		myTransform = base.transform;
		_3dObject = obj;
		// battleMain is set in Start, so the cameras are copied only if Init runs after Start;
		// otherwise the helper's layer lookup fills any camera still unset.
		if (battleMain != null)
		{
			UiPositionHelper.guiCamera = battleMain.GuiCamera;
			UiPositionHelper.worldCamera = battleMain.GameCamera;
		}
		uiPositionHelper = new UiPositionHelper(_3dObject, base.gameObject);
		uiLabel = GetComponent<UILabel>();
	}

	public void ShowText(int num)
	{
		if (num == 0)
		{
			// Zero destroys the label after 0.01 s with no animation.
			Object.Destroy(base.gameObject, 0.01f);
			return;
		}
		StopAllCoroutines();
		Vector3 pos = Get3dobjectPosition();
		UpdateUiTextPos(pos);
		// num is not read; the label text comes from SetText.
		SetTextAndLocalScaleByUiTextType(num);
		StartCoroutine(ShowProcess());
	}

	public void SetText(string text)
	{
		uiLabel.text = text;
	}

	private void SetTextAndLocalScaleByUiTextType(int num)
	{
		if ((bool)battleMain)
		{
			battleMain.SetScaleByResolution(myTransform, 0.4f, 0.4f, 0.4f, 0.4f);
		}
		else
		{
			ClHelper.SetScaleByResolution(myTransform, 0.4f, 0.4f, 0.4f, 0.4f);
		}
	}

	private IEnumerator ShowProcess()
	{
		// Saved position used once the unit object is gone, so the text keeps its last spot. It is
		// read before the first wait, while the unit is still there.
		Vector3 backUpPos = Get3dobjectPosition();
		yield return null;
		float alphaDelayDeltaTime = 0f;
		float offset = 0f;
		if (useFadeInOut)
		{
			uiLabel.alpha = 0f;
			while (uiLabel.alpha < 1f)
			{
				Vector3 update3dPos = backUpPos;
				if ((bool)_3dObject)
				{
					update3dPos = Get3dobjectPosition();
				}
				// Re-projecting resets the position each step, so the rise equals offset alone:
				// moveUpSpeed 10 and 0.02 s frames put the label 0.2, then 0.4, above the unit's
				// point.
				UpdateUiTextPos(update3dPos);
				offset += moveUpSpeed * Time.smoothDeltaTime;
				Vector3 pos = myTransform.localPosition;
				pos.y += offset;
				myTransform.localPosition = pos;
				if (alphaDelayDeltaTime > alphaDelayTime)
				{
					uiLabel.alpha += alphaSpeed * Time.smoothDeltaTime;
				}
				else
				{
					alphaDelayDeltaTime += Time.smoothDeltaTime;
				}
				yield return new WaitForSeconds(0.005f);
			}
			yield return new WaitForSeconds(0.5f);
		}
		uiLabel.alpha = 1f;
		alphaDelayDeltaTime = 0f;
		while (uiLabel.alpha > 0f)
		{
			Vector3 update3dPos = backUpPos;
			// Checked each step because the unit can be destroyed mid-animation, and GetComponent
			// on a destroyed object throws.
			if ((bool)_3dObject)
			{
				update3dPos = Get3dobjectPosition();
			}
			UpdateUiTextPos(update3dPos);
			offset += moveUpSpeed * Time.smoothDeltaTime;
			Vector3 pos = myTransform.localPosition;
			pos.y += offset;
			myTransform.localPosition = pos;
			if (alphaDelayDeltaTime > alphaDelayTime)
			{
				uiLabel.alpha -= alphaSpeed * Time.smoothDeltaTime;
			}
			else
			{
				alphaDelayDeltaTime += Time.smoothDeltaTime;
			}
			yield return new WaitForSeconds(0.005f);
		}
		Object.Destroy(base.gameObject);
	}

	private Vector3 Get3dobjectPosition()
	{
		BaseUnit component = _3dObject.GetComponent<BaseUnit>();
		Vector3 result = Vector3.zero;
		if ((bool)component)
		{
			result = component.transform.position;
			result.y += component.unitHeight;
		}
		else
		{
			result = _3dObject.transform.position;
			result.y += 1f;
		}
		return result;
	}

	private void UpdateUiTextPos(Vector3 pos)
	{
		// With type 0 the label is never re-projected, so it does not follow the unit and the
		// offsets pile up on its previous position.
		if (uiTextType != 0)
		{
			uiPositionHelper.UpdateUiPosition(pos, ref myTransform);
		}
	}
}
