// Replacement for NGUI: UICamera, the camera that sends touch events to UI objects, and the current touch.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public enum ClickNotification
	{
		None,
		Always,
		BasedOnDelta,
	}

	/// <summary>One pointer: where it is and whether its release still counts as a click.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	// The start program's clicks come through one pointer, so the current touch is never null.
	public static MouseOrTouch currentTouch = new MouseOrTouch();
	public static int currentTouchID = -1;
	public static Camera currentCamera;
	public static RaycastHit lastHit;

	public LayerMask eventReceiverMask = -1;
	public float rangeDistance = -1f;

	Camera mCam;

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = GetComponent<Camera>();
			return mCam;
		}
	}
}
