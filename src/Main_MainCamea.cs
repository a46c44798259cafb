/*
 * Drives the main camera. Each LateUpdate, unless PlayerData is in one of several modes or a start
 * zoom is running, it applies mouse-wheel zoom to the field of view and clamps the local position
 * to x from -20 to 15 and z from -50 to 13. Drag scrolling records an origin on the first
 * ScrollPosition call and offsets from it until EndScrollPosition. SetZoomValue lets other code
 * change the zoom and hands control to CameraSmoothMove at the maximum. Awake calls Start early so
 * mytransform and zoom are ready before other objects' Start runs.
 */
using UnityEngine;

public class Main_MainCamea : MonoBehaviour {

	
	static Main_MainCamea _instance = null;

	public static Main_MainCamea instance{
		get{ return _instance;}
	}

	void Awake()
	{
		_instance = this;

		cameraSmoothMove = GetComponent<CameraSmoothMove>();
		Start();
	}
	
	public void  Start ()
	{
		mytransform = transform;
		zoom = camera.fieldOfView;
	}
	
	public float Prev_MainCameraZoom;
	public Vector3 Prev_MainCameraPos = Vector3.zero; 
	public Quaternion Prev_MainCameraRot = Quaternion.identity; 

	GameObject Plane;
	public float scrollSpeed = 0.1f;
	public float zoomSpeed = 0.1f;

	Vector3 firstScrollPosition = Vector3.zero;

	CameraSmoothMove cameraSmoothMove;

	void LateUpdate ()
	{
		CameraProcess();		
	}

	public void SetPlanMeshControll(bool _b)
	{
		if(Plane==null)
		{
			Plane = transform.FindChild("Plane").gameObject;
		}
		Plane.SetActiveRecursively(_b);
	}

	[System.NonSerialized]
	public Transform mytransform;
	float	xPosLeft;
	float	xPosRight;
	float	zPosUp;
	float	zPosDown;

	/// <summary>
	/// 밑쪽으로 내림 = 값이 내려감
	/// 위쪽으로 올림 = 값이 올려감
	/// </summary>
	public float	zoom;
	public float	zoomMin;
	public float	zoomMax;
	public bool		doing_StartZoom;
	

	public void CameraProcess()
	{

		if(	PlayerData.instance != null
			&& !doing_StartZoom
			&& !PlayerData.instance.machinemode
			&& !PlayerData.instance.unitsearchmode
			&& !PlayerData.instance.unitsearchplacemode
			&& !PlayerData.instance.RandomSlotmode ){
			{

				// Wheel zoom runs only while CameraSmoothMove is idle, but the position clamp
				// below still applies.
				if(cameraSmoothMove.m_CurrentStage == CameraSmoothMove.EcurrentStage.None)
				
				{
					// The wheel axis is scaled by zoomSpeed times 100, so an axis of 0.1 with
					// zoomSpeed 0.1 adds 1 degree. A step that would reach or pass a limit is
					// skipped rather than clamped.
					float prev = Input.GetAxis ("Mouse ScrollWheel")*(zoomSpeed * 100.0f);
					if(prev > 0 && (zoom+prev) < zoomMax)
					{
						zoom += prev;
					}
					if((prev < 0 && (zoom+prev) > zoomMin))
					{
						zoom += prev;
					}
					camera.fieldOfView = zoom;
				}

				Vector3 pos = mytransform.localPosition;
				
				xPosLeft = -20;
				xPosRight = 15;	
				zPosUp = 13;	
				zPosDown = -50;
				if(pos.x < xPosLeft)
				{
					pos.x = xPosLeft;
				}
				else if(pos.x > xPosRight)
				{
					pos.x = xPosRight;
				}
				
				if(pos.z > zPosUp)
				{
					pos.z = zPosUp;
				}
				else if(pos.z < zPosDown)
				{
					pos.z = zPosDown;
				}
				mytransform.localPosition = pos;
				
			}
		}
	}

	bool		startScroll = false;
	Vector3		originPos = Vector3.zero;
	Vector3		calcVec = Vector3.zero;

	public Camera CurrentCamera
	{
		get{ return camera; }
	}

	/// <summary>
	/// Offsets from the recorded origin along the camera's right vector and world z. With
	/// scrollSpeed 0.1, scrollPos (10, 0) moves the camera 1 unit to its right.
	/// </summary>
	public void ScrollPosition( Vector3 scrollPos )
	{
		if(startScroll == false)
		{
			startScroll = true;
			originPos = mytransform.position;
			return;
		}
		
		Vector3 newVec = mytransform.right;
		newVec.Normalize();//실수 막기
		
		Vector3 new2Vec = new Vector3(0,0,1);
		new2Vec.Normalize();//실수 막기

		calcVec = originPos;
		calcVec += newVec * scrollSpeed * scrollPos.x;
		calcVec += new2Vec * scrollSpeed * scrollPos.y;

		mytransform.localPosition = calcVec;
	}
	public void EndScrollPosition()
	{
		startScroll = false;
	}
	public void ActiveScrollCamera()
	{
		camera.enabled = true;
	}

	public void SetFirstScrollPosition( Vector3 firstPos )
	{
		firstScrollPosition = firstPos;
	}
	public Vector3 GetFirstScrollPosition()
	{
		return firstScrollPosition;
	}
	/// <summary>
	/// Returns true when a limit is hit. Below the minimum the zoom is clamped. Above the maximum
	/// it is not clamped, and a stopped CameraSmoothMove is set to StageMAX and restarted.
	/// </summary>
	public bool SetZoomValue(float value)
	{
		zoom += value;

		if(zoom > zoomMax)
		{
			if(	cameraSmoothMove.StopLateUpdte == true )
			{
				cameraSmoothMove.m_CurrentStage = CameraSmoothMove.EcurrentStage.StageMAX;
				cameraSmoothMove.StopLateUpdte = false;
			}

			return true;
		}
		else if(zoom < zoomMin)
		{
			zoom = zoomMin;
			return true;
		}

		return false;
	}

}
