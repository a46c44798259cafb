/*
 * Projects a world point onto the GUI camera and writes it as a UI transform's local position. The
 * two cameras are static and shared by all instances, and they are filled from object layers only
 * when unset.
 */
using UnityEngine;

public class UiPositionHelper
{
	public static Camera worldCamera;

	public static Camera guiCamera;

	public UiPositionHelper(GameObject _3dObject, GameObject _uiObject)
	{
		if (worldCamera == null)
		{
			worldCamera = NGUITools.FindCameraForLayer(_3dObject.layer);
		}
		if (guiCamera == null)
		{
			guiCamera = NGUITools.FindCameraForLayer(_uiObject.layer);
		}
	}

	public void UpdateUiPosition(Vector3 worldPos, ref Transform uiTransform)
	{
		if (!uiTransform)
		{
			return;
		}
		Vector3 position = worldCamera.WorldToViewportPoint(worldPos);
		Vector3 localPosition = guiCamera.ViewportToWorldPoint(position);
		float num = (float)Screen.width * 0.5f;
		// Example: with x 0.5 on a 1000-pixel-wide screen, x gains 0.5 / 500 = 0.001.
		localPosition.x += localPosition.x / num;
		localPosition.z = 2f;
		uiTransform.localPosition = localPosition;
	}
}
