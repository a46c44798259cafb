/*
 * Drives the battle camera through three modes: a fixed isometric view, a side view whose field of
 * view widens or narrows so living units stay inside the left and right frustum edges, and a taunt
 * close-up that orbits a chosen unit. OnStart resets the camera and locks out input. StartSetting
 * picks the mode from the saved preference and sets StartMoveDone. After that, Update reapplies
 * the mode's offset, zoom, look-at point and FOV every frame, and OnPress, ControlObj and
 * CameraScrollMode turn horizontal drags into a clamped ROT_ABOUT. Turn_CameraMode toggles and
 * saves the mode, while StartTaunt and TauntDone suspend and then reset the per-frame control.
 */
using UnityEngine;
using System;

public class GameCameraSlider : MonoBehaviour
{
	public BattleMain battleMain;
	
	public UISprite arrow1;
	public UISprite arrow2;
	public UISprite _Camera;

	public float y_rotation;
	public ClCamera clCamera;
	
	/// <summary>
	/// Scale from dragged screen pixels to ROT_ABOUT units in CameraScrollMode: a 100-pixel drag
	/// changes the angle by 3.
	/// </summary>
	float duration = 0.03f;
	/// <summary>
	/// Set while the slider is held (see OnPress); Update then calls ControlObj every frame so a
	/// held finger keeps rotating the camera.
	/// </summary>
	public bool bPressedTouch = false;
	/// <summary>
	/// Last sampled touch position. Each Moved or Stationary sample measures x from here and then
	/// replaces it, so deltas are per sample, not since the touch began.
	/// </summary>
	Vector3 firstScrollPosition = Vector3.zero;
	
	public bool iso_mode = false;
	public Vector3 iso_Pos  = Vector3.zero;
	public Vector3 iso_Rot  = Vector3.zero;

	public Vector3 isoOffset = new Vector3(1.0f, 1.0f, 1.0f);
	public Vector3 isoLookat = new Vector3(7.5f, 0.0f, 7.5f);
	public float isoZoom = 60f;
	public float isoFOV = 10f;

	public Vector3 sideOffset = new Vector3(1.0f, 2.0f, 6.0f);
	public Vector3 sideLookat = new Vector3(7.5f, 0.0f, 0.0f);
	public float sideZoom = 1f;
	public float sideFOV = 57f;

	public GameObject BG_Side;
	public GameObject BG_iso;
	
	/// <summary>
	/// False until StartSetting runs; while false, Update leaves the camera alone and OnPress and
	/// Turn_CameraMode do nothing. OnStart, and so TauntDone, clears it again.
	/// </summary>
	bool StartMoveDone = false;
	
	public GameObject WideBackground;
	
	public GameObject TauntObj;
	/// <summary>
	/// While set, Update animates the taunt close-up and skips the normal mode handling.
	/// </summary>
	bool TauntRotate = false;
	Vector3 TauntOffset = new Vector3(-1.0f, 0.0f, 1.0f);
	Vector3 TauntPos = new Vector3(0.35f, 0.0f, 1.95f);
	public Vector3 TauntLookat = Vector3.zero;
	
	float First_TauntZoom = 5f;
	float First_TauntFOV = 40f;
	
	float MAX_TauntZoom = 5f;
	float MAX_TauntFOV = 10.1f;
	
	/// <summary>
	/// Per-frame FOV decrease during a taunt; like TauntRotateDuration it is counted in frames, not
	/// seconds.
	/// </summary>
	float ZoomSpeed = 0.1f;
	
	/// <summary>
	/// Per-frame ROT_ABOUT increase during a taunt: starting from 0 it takes about 300 frames to
	/// reach 90.
	/// </summary>
	float TauntRotateDuration = 0.3f;
	
	/// <summary>
	/// Puts the camera in its resting isometric pose with rotation 0 and FOV 10 and hides the
	/// arrows and camera icon. iso_mode follows the saved preference (iso when there is no
	/// PlayerData), but it only takes visual effect once StartSetting runs.
	/// </summary>
	public void OnStart()
	{
		clCamera.ROT_ABOUT = 0;
		
		StartMoveDone = false;
		
		clCamera.CAMPOS_OFFSET = isoOffset;
		clCamera.ZOOM = isoZoom;
		clCamera.LOOKAT_POS = isoLookat;
			
		BG_Side.SetActiveRecursively(false);
		BG_iso.SetActiveRecursively(true);
		
		battleMain.clCamera.camera.fieldOfView = 10;

		if(PlayerData.instance != null)
		{
			if(PlayerData.instance.ingame_camera_iso_view == true)
			{
				iso_mode = true;
				y_rotation = 45f;
				
				arrow1.alpha = 0;
				arrow2.alpha = 0;
				_Camera.alpha = 0;
			}
			else
			{
				iso_mode = false;
				y_rotation = 0f;

				arrow1.alpha = 0;
				arrow2.alpha = 0;
				_Camera.alpha = 0;
			}
		}
		else
		{
			iso_mode = true;
			y_rotation = 45f;

			arrow1.alpha = 0;
			arrow2.alpha = 0;
			_Camera.alpha = 0;
		}
		WideBackground.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Starts a close-up on _targetObj, which must not be null. Both backgrounds are hidden and the
	/// camera aims at the target's x and z, at the height of its CameraFocusTransform when it is a
	/// BaseUnit with one, else 1 unit above its pivot. Update then turns and narrows the view each
	/// frame until TauntDone.
	/// </summary>
	public void StartTaunt(GameObject _targetObj)
	{
		TauntRotate = true;
		BG_Side.SetActiveRecursively(false);
		BG_iso.SetActiveRecursively(false);
		
		clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_TAUNT;
		clCamera.LOOK_AT_TARGET = ClCamera.LOOKAT.LOOKAT_SOMEPOSITION;
		TauntObj = _targetObj;
		clCamera.CAMPOS_OFFSET = TauntOffset;
		clCamera.CAMPOS_TAUNT = TauntPos;
		TauntLookat = TauntObj.transform.position;
		BaseUnit unit = TauntObj.GetComponent<BaseUnit>();
		
		if (unit != null && unit.CameraFocusTransform != null)
		{
			float lookTargetPosY = unit.CameraFocusTransform.position.y;
			
			clCamera.LOOKAT_POS = new Vector3(TauntLookat.x, lookTargetPosY, TauntLookat.z);
		}
		else
		{
			clCamera.LOOKAT_POS = new Vector3(TauntLookat.x, TauntLookat.y + 1f, TauntLookat.z);
		}
		
		clCamera.ZOOM = First_TauntZoom;
		battleMain.clCamera.camera.fieldOfView = First_TauntFOV;
	}
	
	/// <summary>
	/// Ends the taunt, returns to the front camera state, then reuses OnStart, which clears
	/// StartMoveDone; StartSetting must run again before the slider and per-frame mode handling
	/// resume.
	/// </summary>
	public void TauntDone()
	{
		TauntRotate = false;
		clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_FRONT;
		clCamera.LOOKAT_OBJECT = null;
		TauntObj = null;
		OnStart();
	}
	
	/// <summary>
	/// Applies the saved camera mode and enables control. newFOV is seeded from sideFOV so the
	/// side-mode auto-fit starts from the current side FOV rather than zero.
	/// </summary>
	public void StartSetting()
	{
		newFOV = sideFOV;
		if(PlayerData.instance != null)
		{
			if(PlayerData.instance.ingame_camera_iso_view == true)
			{
				iso_mode = true;
				y_rotation = 45f;
				clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_ISO;
				if(PlayerData.instance != null)
				{
					// Direction arrows show at 0.8 alpha only on stage 1, or when there is no
					// PlayerData; the same rule recurs in Update and Turn_CameraMode.
					if(PlayerData.instance.Stageidx == 1)
					{
						arrow1.alpha = 0.8f;
						arrow2.alpha = 0.8f;
					}
					else
					{
						arrow1.alpha = 0;
						arrow2.alpha = 0;
					}
				}
				else
				{
					arrow1.alpha = 0.8f;
					arrow2.alpha = 0.8f;
				}
				
				clCamera.CAMPOS_OFFSET = isoOffset;
				clCamera.ZOOM = isoZoom;
				clCamera.LOOKAT_POS = isoLookat;
				
				_Camera.alpha = 1f;
				
				_Camera.spriteName = "ui_camera_view_2";
				
				BG_Side.SetActiveRecursively(false);
				BG_iso.SetActiveRecursively(true);
				
				battleMain.clCamera.camera.fieldOfView = 10;
			}
			else
			{
				iso_mode = false;
				y_rotation = 0f;
				clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_SIDE;
				if(PlayerData.instance != null)
				{
					if(PlayerData.instance.Stageidx == 1)
					{
						if(m_kPSkillTutorial != null)
						{
							if(PlayerData.instance != null)
							{
								// While tutorial slot 109 is below 5, the slot is reset to 0, the
								// power skill tutorial opens at step 0 and the battle pauses; this
								// runs only for side mode on stage 1 with a tutorial assigned.
								if(PlayerData.instance.tutorial_doneIdx[109] < 5)
								{
									PlayerData.instance.tutorial_doneIdx[109] = 0;
									m_kPSkillTutorial.OnOn(0);
									battleMain.OnPause();
								}
							}
						}
						arrow1.alpha = 0.8f;
						arrow2.alpha = 0.8f;
					}
					else
					{
						arrow1.alpha = 0;
						arrow2.alpha = 0;
					}
				}
				else
				{
					arrow1.alpha = 0.8f;
					arrow2.alpha = 0.8f;
				}
				
				_Camera.alpha = 1f;
				
				_Camera.spriteName = "ui_camera_view_1";
				
				// Side mode starts at 40; Update then replaces the FOV with the damped sideFOV
				// each frame.
				battleMain.clCamera.camera.fieldOfView = 40;
			
				BG_Side.SetActiveRecursively(true);
				BG_iso.SetActiveRecursively(false);
			}
		}
		else
		{
			iso_mode = true;
			y_rotation = 45f;
			clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_ISO;
			if(PlayerData.instance != null)
			{
				if(PlayerData.instance.Stageidx == 1)
				{
					arrow1.alpha = 0.8f;
					arrow2.alpha = 0.8f;
				}
				else
				{
					arrow1.alpha = 0;
					arrow2.alpha = 0;
				}
			}
			else
			{
				arrow1.alpha = 0.8f;
				arrow2.alpha = 0.8f;
			}
			
			clCamera.CAMPOS_OFFSET = isoOffset;
			clCamera.ZOOM = isoZoom;
			clCamera.LOOKAT_POS = isoLookat;

			_Camera.alpha = 1f;
			
			_Camera.spriteName = "ui_camera_view_2";
			
			BG_Side.SetActiveRecursively(false);
			BG_iso.SetActiveRecursively(true);

			battleMain.clCamera.camera.fieldOfView = 10;
		}
		
		
		// The wide background is shown only in side mode.
		if(iso_mode == true)
		{
			WideBackground.SetActiveRecursively(false);
		}
		else
		{
			WideBackground.SetActiveRecursively(true);
		}

		StartMoveDone = true;
	}
	
	float sideFOVdamping = 2;
	
	public void Update()
	{
		// Nothing happens until the battle state leaves BS_NOTSET.
		if(battleMain.BATTLESTATE != EBattleState.BS_NOTSET)
		{
			if(TauntRotate)
			{
				// The taunt animation is per frame with no deltaTime: ROT_ABOUT climbs by 0.3
				// until it reaches 90 and the FOV shrinks by 0.1 from 40 toward 10.1, so at 60 fps
				// both take about five seconds.
				if(clCamera.ROT_ABOUT < 90)
				{
					clCamera.ROT_ABOUT += TauntRotateDuration;
				}
				
				if(battleMain.clCamera.camera.fieldOfView > MAX_TauntFOV)
				{
					battleMain.clCamera.camera.fieldOfView -= ZoomSpeed;
				}
			}
			
			if(battleMain.isEditorMode == false)
			{
				if(StartMoveDone && !TauntRotate)
				{
					if(iso_mode == false)
					{
						lastSideFOV = sideFOV;
						// bNoUnitsInFOV means 1 widen, -1 narrow, 0 hold. Frustum planes 0 and 1
						// are the left and right edges with normals pointing inward, so a negative
						// distance means the point lies outside that edge.
						bNoUnitsInFOV = 0;
						planes = GeometryUtility.CalculateFrustumPlanes(clCamera.camera);
						
						// Any living team 1 unit outside either side edge forces widening; break
						// only leaves this team's loop.
						foreach(BaseUnit t1u in battleMain.team1Units)
						{
							if(t1u.unitState == EUnitState.US_DEAD) continue;
							
							disToPlane0 = planes[0].GetDistanceToPoint(t1u.transform.position);
							disToPlane1 = planes[1].GetDistanceToPoint(t1u.transform.position);
							
							if(disToPlane0 < 0 || disToPlane1 < 0)
							{
								bNoUnitsInFOV = 1;
								break;
							}
						}
						
						// Smallest distance from any living unit to its nearer side edge. It stays
						// 99 when no living unit is checked, which later counts as room to narrow.
						distanceToPlane = 99f;
						
						if(bNoUnitsInFOV == 0)
						{
							foreach(BaseUnit t1u in battleMain.team1Units)
							{
								if(t1u.unitState == EUnitState.US_DEAD) continue;
								
								disToPlane0 = planes[0].GetDistanceToPoint(t1u.transform.position);
								disToPlane1 = planes[1].GetDistanceToPoint(t1u.transform.position);
								
								// Keeps the distance to whichever side edge is nearer.
								if(Math.Abs(disToPlane0) > Math.Abs(disToPlane1))
								{
									if(disToPlane1 < distanceToPlane)
									{
										distanceToPlane = disToPlane1;
									}
								}
								else
								{
									if(disToPlane0 < distanceToPlane)
									{
										distanceToPlane = disToPlane0;
									}
								}
							}
						}
						
						// Team 2 gets the same test, so a unit of either team outside the view
						// widens it, and the margin check only decides the result when no unit is
						// outside.
						foreach(BaseUnit t2u in battleMain.team2Units)
						{
							if(t2u.unitState == EUnitState.US_DEAD) continue;
							
							disToPlane0 = planes[0].GetDistanceToPoint(t2u.transform.position);
							disToPlane1 = planes[1].GetDistanceToPoint(t2u.transform.position);
							
							if(disToPlane0 < 0 || disToPlane1 < 0)
							{
								bNoUnitsInFOV = 1;
								break;
							}
						}
						
						if(bNoUnitsInFOV == 0)
						{
							foreach(BaseUnit t2u in battleMain.team2Units)
							{
								if(t2u.unitState == EUnitState.US_DEAD) continue;
								
								disToPlane0 = planes[0].GetDistanceToPoint(t2u.transform.position);
								disToPlane1 = planes[1].GetDistanceToPoint(t2u.transform.position);
								
								if(Math.Abs(disToPlane0) > Math.Abs(disToPlane1))
								{
									if(disToPlane1 < distanceToPlane)
									{
										distanceToPlane = disToPlane1;
									}
								}
								else
								{
									if(disToPlane0 < distanceToPlane)
									{
										distanceToPlane = disToPlane0;
									}
								}
							}
						}
						
						// With every unit inside, a nearest margin above 1 narrows the view, below
						// 0.5 widens it, and 0.5 to 1 holds. Example: a unit 0.3 inside the right
						// edge gives 1, so newFOV rises by 0.5.
						if(bNoUnitsInFOV == 0)
						{
							if(distanceToPlane > 1)
							{
								bNoUnitsInFOV = -1;
							}
							else if(distanceToPlane < 0.5f)
							{
								bNoUnitsInFOV = 1;
							}
						}
						
						
						// newFOV steps 0.5 per frame and is kept within 40 to 57.
						if(bNoUnitsInFOV == 1)
						{
							newFOV += 0.5f;
							if(newFOV > 57f)
							{
								newFOV = 57f;
							}
						}
						else if(bNoUnitsInFOV == -1)
						{
							newFOV -= 0.5f;
							if(newFOV < 40f)
							{
								newFOV = 40f;
							}
						}
						
						// sideFOV eases toward newFOV by 2 × deltaTime of the gap each frame; at
						// 60 fps, going from 40 toward 57 moves about 0.57 in the first frame.
						addFOV = Mathf.Lerp(sideFOV, newFOV, sideFOVdamping * Time.deltaTime);
						sideFOV = addFOV;
						// Mode values are reapplied every frame, so changes to the offset, zoom or
						// look-at fields show on the next frame.
						clCamera.CAMPOS_OFFSET = sideOffset;
						clCamera.ZOOM = sideZoom;
						clCamera.LOOKAT_POS = sideLookat;
						battleMain.clCamera.camera.fieldOfView = sideFOV;
						
						// Polls the touch every frame while held, so drag movement turns the
						// camera between press events.
						if(bPressedTouch == true)
						{
							ControlObj();
						}
						
						if(PlayerData.instance != null)
						{
							if(PlayerData.instance.Stageidx == 1)
							{
								arrow1.alpha = 0.8f;
								arrow2.alpha = 0.8f;
							}
							else
							{
								arrow1.alpha = 0;
								arrow2.alpha = 0;
							}
						}
						else
						{
							arrow1.alpha = 0.8f;
							arrow2.alpha = 0.8f;
						}
						
						BG_Side.SetActiveRecursively(true);
						BG_iso.SetActiveRecursively(false);
					}
					else
					{
						// Iso mode uses fixed values and isoFOV, with no auto-fit.
						clCamera.CAMPOS_OFFSET = isoOffset;
						clCamera.ZOOM = isoZoom;
						clCamera.LOOKAT_POS = isoLookat;
						battleMain.clCamera.camera.fieldOfView = isoFOV;
						
						if(bPressedTouch == true)
						{
							ControlObj();
						}
						
						if(PlayerData.instance != null)
						{
							if(PlayerData.instance.Stageidx == 1)
							{
								arrow1.alpha = 0.8f;
								arrow2.alpha = 0.8f;
							}
							else
							{
								arrow1.alpha = 0;
								arrow2.alpha = 0;
							}
						}
						else
						{
							arrow1.alpha = 0.8f;
							arrow2.alpha = 0.8f;
						}
						
						BG_Side.SetActiveRecursively(false);
						BG_iso.SetActiveRecursively(true);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Working state for the side-mode auto-fit in Update; newFOV persists between frames as the
	/// target FOV, while the others are recomputed each frame.
	/// </summary>
	float distanceToPlane = 99;
	
	float newFOV;
	int bNoUnitsInFOV = 0;
	
	float lastSideFOV;
	float addFOV;
	
	Plane[] planes;
	float disToPlane0;
	float disToPlane1;
	
	/// <summary>
	/// NGUI press callback. Only after StartSetting does it record whether the slider is held and
	/// sample the touch once, so the Began position is stored before Update's per-frame polling.
	/// </summary>
	void OnPress(bool isPressed)
	{
		Debug.Log("CameraSlider is OnPress");
		if(StartMoveDone == true)
		{
    		if (isPressed)
			{
				bPressedTouch = true;
			}
			else
			{
				bPressedTouch = false;
			}
			ControlObj();
		}
	}
	
	/// <summary>
	/// Reads only the first touch or mouse and turns its horizontal movement since the last sample
	/// into rotation; other phases, such as Ended, are ignored.
	/// </summary>
	void ControlObj()
	{
		TouchWrapper.TouchPos[] touches = EmptyScreenTouchOrMouse.Touches();
		
		if(touches.Length > 0)
		{
			TouchWrapper.TouchPos touch = touches[0];
			
			if(touch.phase == TouchPhase.Began)
			{
				firstScrollPosition = touch.position;
			}
			else if(touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
			{
				float firstScroll = (float)(touch.position.x - firstScrollPosition.x);
				firstScrollPosition = touch.position;
				
				CameraScrollMode(firstScroll);
			}
	    }
    }
	
	/// <summary>
	/// Adds addPos × duration to ROT_ABOUT, clamped to -30..30. Example: at 28, a +100 pixel drag
	/// would give 31 and is set to 30. A zero delta takes the else branch and adds nothing.
	/// </summary>
	void CameraScrollMode(float addPos)
	{
		if(addPos > 0)
		{
			if(clCamera.ROT_ABOUT < 30)
			{
				if(clCamera.ROT_ABOUT + addPos * duration > 30)
				{
					clCamera.ROT_ABOUT = 30;
				}
				else
				{
					clCamera.ROT_ABOUT += addPos * duration;
				}
			}
		}
		else
		{
			if(clCamera.ROT_ABOUT > -30)
			{
				if(clCamera.ROT_ABOUT + addPos * duration < -30)
				{
					clCamera.ROT_ABOUT = -30;
				}
				else
				{
					clCamera.ROT_ABOUT += addPos * duration;
				}
			}
		}
	}

	/// <summary>
	/// Toggles between iso and side mode; it is ignored before StartSetting and stores the choice
	/// in PlayerData via Save_Option when PlayerData exists.
	/// </summary>
	public void Turn_CameraMode()
	{
		if(StartMoveDone)
		{
			if(iso_mode == false)
			{
				if(PlayerData.instance != null)
				{
					PlayerData.instance.ingame_camera_iso_view = true;
					PlayerData.instance.Save_Option();
				}
				
				// Switching to iso leaves the arrows' alpha as it was.
				clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_ISO;
				
				iso_mode = true;
				
				clCamera.CAMPOS_OFFSET = isoOffset;
				clCamera.ZOOM = isoZoom;
				clCamera.LOOKAT_POS = isoLookat;
				
				battleMain.clCamera.camera.fieldOfView = isoFOV;
				
				_Camera.spriteName = "ui_camera_view_2";
				
				BG_Side.SetActiveRecursively(false);
				BG_iso.SetActiveRecursively(true);
			}
			else
			{
				clCamera.CAMERA_STATE = ClCamera.ClCameraState.CLCAM_SIDE;

				iso_mode = false;
				
				clCamera.CAMPOS_OFFSET = sideOffset;
				clCamera.ZOOM = sideZoom;
				clCamera.LOOKAT_POS = sideLookat;
				
				// Side mode resumes at the last auto-fit sideFOV, not the 40 used by StartSetting.
				battleMain.clCamera.camera.fieldOfView = sideFOV;
				
				if(PlayerData.instance != null)
				{
					PlayerData.instance.ingame_camera_iso_view = false;
					PlayerData.instance.Save_Option();
					
					if(PlayerData.instance != null)
					{
						if(PlayerData.instance.Stageidx == 1)
						{
							arrow1.alpha = 0.8f;
							arrow2.alpha = 0.8f;
						}
						else
						{
							arrow1.alpha = 0;
							arrow2.alpha = 0;
						}
					}
				}
				else
				{
					// Without PlayerData the arrows are hidden here; in that case Update sets them
					// back to 0.8 on the next frame.
					arrow1.alpha = 0;
					arrow2.alpha = 0;
				}
				
				_Camera.spriteName = "ui_camera_view_1";
				
				BG_Side.SetActiveRecursively(true);
				BG_iso.SetActiveRecursively(false);
			}
			
			if(iso_mode == true)
			{
				WideBackground.SetActiveRecursively(false);
			}
			else
			{
				WideBackground.SetActiveRecursively(true);
			}
		}
	}
	
	/// <summary>
	/// The skill tutorial that StartSetting may open on stage 1 in side mode; it may be left null.
	/// </summary>
	public PowerSkillTutorial m_kPSkillTutorial;
}
