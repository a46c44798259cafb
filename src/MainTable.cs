/*
 * Turns presses on the table collider into camera scrolling, two-finger zoom and taps on stage
 * objects. OnPress acts only when the camera is not in its start zoom, PlayerData exists and
 * tutorial mode is off. It sets bPressedTouch so that Update calls ControlTable every frame until
 * release. ControlTable reads the current touches and handles one finger or two. One finger
 * scrolls by its offset from the scroll start, or raycasts the Stage layer on a short tap. Two
 * fingers zoom by the change in their spread. The static instance points to the most recently
 * awakened table.
 */
using UnityEngine;

public class MainTable : MonoBehaviour {
	public Main_MainCamea	mainCamera;

    private static MainTable _instance = null;
    public static MainTable instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        // Each Awake overwrites the static reference, so the most recently awakened table is the
        // one returned.
        _instance = this;
        zoomInOutBaseDistance = Screen.width * 10;
    }

	Vector3 m_v3OnetouchPos;
	Vector3 m_v3OnetouchPosNew;

	Vector2 prev_touchPos	= new Vector2();
	Vector2[] touchPos		= new Vector2[2];
	/// <summary>
	/// Screen.width cannot be read from a field initializer, so it is read once in Awake;
	/// MultiTouchZoomInProcess rereads it each call.
	/// </summary>
	float zoomInOutBaseDistance;
	float firstZoomInOutDistance;

	public float movePositionCheckMaxDistance = 2f;

	bool bPressedTouch = false;

	public Collider	TableCollider;

	public void OffBoxCollider()
	{
		TableCollider.enabled = false;
	}

	public void OnBoxCollider()
	{
		TableCollider.enabled = true;
	}

	void Update()
	{
		if( bPressedTouch ) {
			ControlTable();
		}
	}

	/// <summary>
	/// On release bPressedTouch is cleared first, and ControlTable still runs once, so the Ended
	/// phase is handled even though Update stops calling it.
	/// </summary>
	void OnPress( bool isPressed ) {
		if( !mainCamera.doing_StartZoom ) {
			if( PlayerData.instance != null ) {
				if( !PlayerData.instance.tutorialmode ) {
					if( isPressed ) {
						bPressedTouch = true;
					}
					else {
						bPressedTouch = false;		
					}
					ControlTable();
				}
			}
		}
	}

	void ControlTable()
	{
		System.Collections.Generic.List<TouchWrapper.TouchPos>	lstTouches = new System.Collections.Generic.List<TouchWrapper.TouchPos>();
		TouchWrapper.TouchPos[] touches = EmptyScreenTouchOrMouse.Touches();
		for( int i = 0; i < touches.Length; i++ ) {	lstTouches.Add( touches[ i ] );	}
		TouchWrapper.TouchPos[] touchPosArray = lstTouches.ToArray();

		int nTouches = touchPosArray.Length;

		if( nTouches == 1 ) {
			TouchWrapper.TouchPos curTouchPos = touchPosArray[0];

			// A new touch records the camera's scroll start and the tap start point used by the
			// tap check below.
			if( curTouchPos.phase == TouchPhase.Began ) {
				mainCamera.SetFirstScrollPosition( curTouchPos.position );

				prev_touchPos.x = curTouchPos.position.x;
				prev_touchPos.y = curTouchPos.position.y;

				m_v3OnetouchPos = curTouchPos.position;
			}
			else if( curTouchPos.phase == TouchPhase.Moved || curTouchPos.phase == TouchPhase.Stationary ) {
				// The offset is always measured from the scroll start, not from the last frame, so
				// the camera gets a total offset. The comparison uses squared lengths: with the
				// default 2, scrolling begins once the finger is more than 2 pixels away (4 in
				// squared units).
				float aSqrMagnitude = ( mainCamera.GetFirstScrollPosition() - curTouchPos.position ).sqrMagnitude;
				float bSqrMagnitude = movePositionCheckMaxDistance * movePositionCheckMaxDistance;
				if( aSqrMagnitude > bSqrMagnitude ) {
					CameraScrollMode( mainCamera.GetFirstScrollPosition() - curTouchPos.position );
				}
			}
			else if( curTouchPos.phase == TouchPhase.Ended ) {
				mainCamera.EndScrollPosition();

				m_v3OnetouchPosNew = curTouchPos.position;
			}

			// m_v3OnetouchPosNew is only set on Ended, so during Began or Moved this compares
			// against the previous touch's end point. A stage raycast runs only on Ended when
			// that distance is 3 or less.
			float	f = Vector3.Distance( m_v3OnetouchPos, m_v3OnetouchPosNew );
			if( curTouchPos.phase == TouchPhase.Ended && f <= 3 ) {
				// The camera is looked up by name on every tap. The local mainCamera shadows the
				// field of the same name, so the ray is cast from this Camera and not from
				// Main_MainCamea.
				if( GameObject.Find( "00 - Main Camera" ) ) {
					Camera mainCamera = GameObject.Find( "00 - Main Camera" ).GetComponent< Camera >();
					CameraSmoothMove cameraControl = mainCamera.gameObject.GetComponent< CameraSmoothMove >();

					RaycastHit hit = new RaycastHit();
					Ray screenPos = mainCamera.ScreenPointToRay( curTouchPos.position );

					// The mask keeps only the Stage layer, and the first hit's object is passed to
					// CameraSmoothMove.OnClickStage.
					if( Physics.Raycast( screenPos, out hit, Mathf.Infinity, ( 1 << LayerMask.NameToLayer( "Stage" ) ) ) ) {
						cameraControl.OnClickStage( hit.transform.gameObject );
					}
				}
			}
		}
		else if( nTouches == 2 ) {
			// A second finger ends any scroll in progress before zooming starts.
			mainCamera.EndScrollPosition();

			TouchWrapper.TouchPos FirstTouchPos = touchPosArray[0];
			Vector3 newTouch1 = FirstTouchPos.position;

			Vector3 newTouch2 = Vector3.zero;
			TouchWrapper.TouchPos SecondTouchPos = touchPosArray[1];
			newTouch2 = SecondTouchPos.position;

			if( FirstTouchPos.phase == TouchPhase.Began || SecondTouchPos.phase == TouchPhase.Began ) {
				// Spread is the squared distance scaled by Screen.width times 10. On an
				// 800-pixel-wide screen, fingers 400 pixels apart give 160000 / 8000 = 20.
				firstZoomInOutDistance = ( newTouch1 - newTouch2 ).sqrMagnitude / zoomInOutBaseDistance;
			}

			if( FirstTouchPos.phase == TouchPhase.Moved || FirstTouchPos.phase == TouchPhase.Stationary ||
				SecondTouchPos.phase == TouchPhase.Moved || SecondTouchPos.phase == TouchPhase.Stationary ) {
				MultiTouchZoomInProcess( newTouch1, newTouch2 );
			}

            touchPos[0] = newTouch1;
            touchPos[1] = newTouch2;
		}
	}

	void CameraScrollMode( Vector3 addPos ) {
		mainCamera.ScrollPosition( addPos );
	}

	/// <summary>
	/// Zooms by how much the scaled spread shrank since the last applied step. Spreading the
	/// fingers from 20 to 25 gives -5, multiplied by 0.7 of zoomSpeed. The baseline moves to the
	/// new spread only when SetZoomValue returns true, so a refused step keeps measuring against
	/// the old spread.
	/// </summary>
	void MultiTouchZoomInProcess( Vector3 newTouch1, Vector3 newTouch2 )
	{
		float d = 0;
		float fzoomDistance = 0;

		d = ( newTouch1 - newTouch2 ).sqrMagnitude / ( Screen.width * 10f );   // something in this range seems to work
		fzoomDistance = firstZoomInOutDistance - d;

		if( mainCamera.SetZoomValue( fzoomDistance * ( mainCamera.zoomSpeed * 0.7f ) ) ) {
			firstZoomInOutDistance = d;
		}
	}
}
