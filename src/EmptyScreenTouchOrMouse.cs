/*
 * Filters touches down to those that began on empty screen space rather than over UI. Touches()
 * keeps a touch that begins where the registered UI camera's raycast hits nothing. It then keeps
 * following that finger through its Moved, Stationary and Ended phases by remembering finger IDs
 * between calls in a static list. Awake clears both static lists and then registers its own
 * UICamera, so the last instance to wake decides which camera is checked.
 */
using UnityEngine;
using System.Collections.Generic;

public class EmptyScreenTouchOrMouse : MonoBehaviour {

    public UICamera _UICamera;

    private static List<UICamera> _UICameraList = new List<UICamera>();
    private static List<int> _prevFreeTouchIDList = new List<int>();
    
    void Awake()
    {
        _UICameraList.Clear();
        _prevFreeTouchIDList.Clear();

        _UICameraList.Add(_UICamera);
    }

    public static TouchWrapper.TouchPos[] Touches()
    {
        List<TouchWrapper.TouchPos> newTouchList = new List<TouchWrapper.TouchPos>();

        for (int i = 0, max = TouchWrapper.touchCount; i < max; ++i)
        {
            TouchWrapper.TouchPos t = TouchWrapper.Touches(i);

            if (t.phase == TouchPhase.Began)
            {
                if (!Raycast(t.position))
                {
                    newTouchList.Add(t);
                }
            }
            else if (t.phase == TouchPhase.Moved || t.phase == TouchPhase.Stationary || t.phase == TouchPhase.Ended)
            {
                // A touch that began over UI is never tracked, and Canceled touches are dropped.
                if (_prevFreeTouchIDList.Contains(t.fingerID))
                {
                    newTouchList.Add(t);
                }
            }
        }

        // The list is replaced with the IDs just returned, so an Ended touch is returned once and
        // its finger is not seen again.
        _prevFreeTouchIDList.Clear();

        foreach (TouchWrapper.TouchPos t in newTouchList)
        {
            _prevFreeTouchIDList.Add(t.fingerID);
        }

        return newTouchList.ToArray();
    }

    private static bool Raycast(Vector3 position)
    {
        foreach (UICamera cam in _UICameraList)
        {
            Camera camera = cam.cachedCamera;

            // A disabled camera, or a screen point outside the camera's viewport (outside 0 to 1
            // on either axis), counts as no hit.
            if (!IsActivate(camera)) continue;
            if (!IsInScreenArea(camera, position)) continue;
            if (Physics.Raycast(camera.ScreenPointToRay(position), CalcDistance(cam), GetUIMask(cam)))
                return true;
        }

        return false;
    }

    private static bool IsActivate(Camera cam)
    {
        return cam.enabled && cam.gameObject.active;
    }

    private static bool IsInScreenArea(Camera cam, Vector3 position)
    {
        Vector3 viewport = cam.ScreenToViewportPoint(position);
        if (viewport.x < 0f || viewport.x > 1f || viewport.y < 0f || viewport.y > 1f)
            return false;
        return true;
    }

    private static float CalcDistance(UICamera cam)
    {
        // A positive rangeDistance takes priority; otherwise the clip span is used, for example
        // 1000 − 0.3 = 999.7.
        return (cam.rangeDistance > 0f) ? cam.rangeDistance : cam.cachedCamera.farClipPlane - cam.cachedCamera.nearClipPlane;
    }

    private static int GetUIMask(UICamera cam)
    {
        // Only layers that this camera both renders and takes events from can block a touch.
        return cam.cachedCamera.cullingMask & (int)cam.eventReceiverMask;
    }


}
