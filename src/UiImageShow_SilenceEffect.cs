/*
 * Billboards the effect every frame. In free camera mode it looks at the camera and keeps only the
 * y and w rotation components. In side mode it gets a y component scaled from ROT_ABOUT, and any
 * other camera state leaves its rotation unchanged.
 */
using UnityEngine;

public class UiImageShow_SilenceEffect : MonoBehaviour
{
	public ClCamera clcamera;

	private void Update()
	{
		// GameMain's battle camera is preferred; if GameMain exists but that camera is null,
		// nothing happens this frame.
		if (GameMain.instance != null)
		{
			if (GameMain.instance.BattleManager.clCamera != null)
			{
				if (GameMain.instance.BattleManager.clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_FREE)
				{
					base.gameObject.transform.LookAt(GameMain.instance.BattleManager.clCamera.transform, Vector3.up);
					base.gameObject.transform.rotation = new Quaternion(0f, base.gameObject.transform.rotation.y, 0f, base.gameObject.transform.rotation.w);
				}
				else if (GameMain.instance.BattleManager.clCamera.CAMERA_STATE == ClCamera.ClCameraState.CLCAM_SIDE)
				{
					if (GameMain.instance.BattleManager.clCamera.ROT_ABOUT > 0f)
					{
						// y = 0.3 × ROT_ABOUT / 30, so ROT_ABOUT 10 gives 0.1 while w stays 1.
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
			// Outside GameMain the ClCamera singleton's component is looked up once and cached in
			// clcamera.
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
					// ROT_ABOUT exactly 0 gives the identity rotation, the same result the formula
					// would give.
					base.gameObject.transform.rotation = new Quaternion(0f, 0f, 0f, 1f);
				}
				else if (clcamera.ROT_ABOUT < 0f)
				{
					base.gameObject.transform.rotation = new Quaternion(0f, 0f + 0.3f * (clcamera.ROT_ABOUT / 30f), 0f, 1f);
				}
			}
		}
	}
}
