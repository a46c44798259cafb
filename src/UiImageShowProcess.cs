/*
 * Floating sprite above a target object that rises, fades and then destroys itself. Init caches
 * the transform and child UISprite and places the sprite 1.5 above its parent. ShowText restarts
 * the animation, and ShowProcess runs an optional fade-in and 0.5 s hold, then a fade-out, turning
 * toward the camera each step.
 */
using System.Collections;
using UnityEngine;

public class UiImageShowProcess : MonoBehaviour
{
	public GameObject _3dObject;

	public UITEXTTYPE uiTextType;

	private UISprite uiSprite;

	private Transform myTransform;

	public bool useFadeInOut;

	private BattleMain battleMain;

	public ClCamera clcamera;

	public float alphaDelayTime;

	public float moveUpSpeed = 10f;

	public float alphaSpeed = 1f;

	private void Start()
	{
	}

	public void Init(GameObject obj)
	{
		myTransform = base.transform;
		_3dObject = obj;
		uiSprite = GetComponentInChildren<UISprite>();
		myTransform.localPosition = new Vector3(0f, 1.5f, 0f);
	}

	public void ShowText(int num)
	{
		if (num == 0)
		{
			// A zero value removes the object after 0.01 s and starts no animation.
			Object.Destroy(base.gameObject, 0.01f);
			return;
		}
		// Stops a previous ShowProcess so a repeated call restarts the animation rather than
		// running two at once.
		StopAllCoroutines();
		SetTextAndLocalScaleByUiTextType(num);
		StartCoroutine(ShowProcess());
	}

	private void SetTextAndLocalScaleByUiTextType(int num)
	{
		// Uses battleMain's scaling when it is set, else ClHelper's; num is not read.
		if ((bool)battleMain)
		{
			battleMain.SetScaleByResolution(myTransform, 0.6f, 0.6f, 0.6f, 0.6f);
		}
		else
		{
			ClHelper.SetScaleByResolution(myTransform, 0.6f, 0.6f, 0.6f, 0.6f);
		}
	}

	private IEnumerator ShowProcess()
	{
		yield return null;
		float alphaDelayDeltaTime = 0f;
		float offset = 0f;
		if (useFadeInOut)
		{
			uiSprite.alpha = 0f;
			while (uiSprite.alpha < 1f)
			{
				UpdateUiTextRotate();
				// offset grows each step and is added on top of the previous position, so the rise
				// speeds up: with moveUpSpeed 10 and 0.02 s frames, y climbs 0.2, then 0.4, then
				// 0.6.
				offset += moveUpSpeed * Time.smoothDeltaTime;
				Vector3 pos = myTransform.localPosition;
				pos.y += offset;
				myTransform.localPosition = pos;
				// Alpha holds until the accumulated delay exceeds alphaDelayTime, then moves by
				// alphaSpeed per second of smoothed frame time.
				if (alphaDelayDeltaTime > alphaDelayTime)
				{
					uiSprite.alpha += alphaSpeed * Time.smoothDeltaTime;
				}
				else
				{
					alphaDelayDeltaTime += Time.smoothDeltaTime;
				}
				// Waiting at least 0.005 s means the loop takes at most one step per frame.
				yield return new WaitForSeconds(0.005f);
			}
			yield return new WaitForSeconds(0.5f);
		}
		uiSprite.alpha = 1f;
		alphaDelayDeltaTime = 0f;
		while (uiSprite.alpha > 0f)
		{
			UpdateUiTextRotate();
			offset += moveUpSpeed * Time.smoothDeltaTime;
			Vector3 pos = myTransform.localPosition;
			pos.y += offset;
			myTransform.localPosition = pos;
			if (alphaDelayDeltaTime > alphaDelayTime)
			{
				uiSprite.alpha -= alphaSpeed * Time.smoothDeltaTime;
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

	private void UpdateUiTextRotate()
	{
		if (GameMain.instance != null)
		{
			base.gameObject.transform.LookAt(GameMain.instance.BattleManager.clCamera.transform);
			return;
		}
		if (clcamera == null)
		{
			clcamera = ClCamera.Instance().camera.GetComponent<ClCamera>();
		}
		base.gameObject.transform.LookAt(clcamera.transform);
	}
}
