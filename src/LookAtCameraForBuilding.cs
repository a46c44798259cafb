/*
 * Turns this object every frame to face the same way the camera named "00 - Main Camera" faces. It
 * looks along the camera's back vector, using the camera's up vector, so it stays parallel to the
 * view plane. The camera is searched for by name in Start, and again in each Update until it is
 * found.
 */
using UnityEngine;

public class LookAtCameraForBuilding : MonoBehaviour
{
    private Camera cameraToLookAt;

    // Use this for initialization
    void Start()
    {
        if((cameraToLookAt == null) && GameObject.Find("00 - Main Camera"))
            cameraToLookAt = GameObject.Find("00 - Main Camera").GetComponent<Camera>();
    }
    
    // Update is called once per frame
    void Update()
    {
        if (cameraToLookAt != null)
        {
            transform.LookAt(transform.position + cameraToLookAt.transform.rotation * Vector3.back,
                cameraToLookAt.transform.rotation * Vector3.up);
        }
        else if((cameraToLookAt == null) && GameObject.Find("00 - Main Camera"))
            cameraToLookAt = GameObject.Find("00 - Main Camera").GetComponent<Camera>();
    }
}
