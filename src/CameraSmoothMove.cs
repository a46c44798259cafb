/*
 * Flies the camera to a preset viewpoint when a stage marker is clicked. OnClickStage maps the
 * clicked object's name to a stage. Each frame, Update reads the matching anchor object, mirrors
 * its local position in x and z, turns its yaw by 180 degrees and picks a field of view and near
 * clip plane. LateUpdate then eases position, rotation and field of view toward those targets.
 * Once all three have settled, it stops itself and hands the zoom range to Main_MainCamea.
 * StopLateUpdte gates both Update and LateUpdate, so nothing moves until OnClickStage clears it.
 */
using UnityEngine;

public class CameraSmoothMove : MonoBehaviour {

	/// <summary>
	/// Multiplied by Time.deltaTime to give the easing fraction for each frame: at 5 and 50 frames
	/// per second, each frame closes 10% of the remaining gap. At 0 the camera never moves toward a
	/// target.
	/// </summary>
	public float m_CameraSpeed = 0;
	/// <summary>
	/// None means there is no target. Stage1 to Stage7 pair with CONSTANT.CAMERA_STAGE1 to 7 and
	/// with m_Camera_ACT1 to 7, and StageMAX pairs with m_Camera_ACTMAX.
	/// </summary>
	public enum EcurrentStage
	{
		None,
		Stage1,
		Stage2,
		Stage3,
		Stage4,
		Stage5,
		Stage6,
		Stage7,
		StageMAX
	};

	public EcurrentStage m_CurrentStage = EcurrentStage.None;
	/// <summary>
	/// Remembers the last clicked name so the swish sound plays only when the stage changes.
	/// </summary>
	private string m_currentStageName = null;
	private string m_prevStageName = null;

	/// <summary>
	/// True while the camera is idle. Awake sets it, OnClickStage clears it, and LateUpdate sets it
	/// again once the camera has settled.
	/// </summary>
	public bool StopLateUpdte { get; set; }

	/// <summary>
	/// Anchor objects; each one's local transform supplies the target pose for its stage.
	/// </summary>
	public GameObject m_Camera_ACT1 = null;
	public GameObject m_Camera_ACT2 = null;
	public GameObject m_Camera_ACT3 = null;
	public GameObject m_Camera_ACT4 = null;
	public GameObject m_Camera_ACT5 = null;
	public GameObject m_Camera_ACT6 = null;
	public GameObject m_Camera_ACT7 = null;
	public GameObject m_Camera_ACTMAX = null;

	/// <summary>
	/// Targets that Update computes and LateUpdate eases toward.
	/// </summary>
	Vector3 cameraPos;
	Vector3 cameraAngles;
	float m_fieldOfView;
	float m_fieldofViewMax;
	float m_fieldofViewMin;

	Camera m_camera		= null;
	public Camera GSCamera{get{return m_camera;} set{m_camera = value;} }
	Main_MainCamea m_mainMainCamera = null;

	/// <summary>
	/// Each flag stays true while its channel (position, rotation or field of view) is still
	/// moving. Update sets them every frame and LateUpdate clears them.
	/// </summary>
	bool m_chkV3Pos		= false;
	bool m_chkV3Rot		= false;
	bool m_chkFieldView	= false;

	/// <summary>
	/// The object must also carry a Camera and a Main_MainCamea, because this class uses both
	/// without checking for null.
	/// </summary>
	public void Awake()
	{
		m_camera = transform.GetComponent<Camera>();
		m_mainMainCamera = transform.GetComponent<Main_MainCamea>();
		m_CurrentStage = EcurrentStage.None;
		cameraPos = transform.position;
		cameraAngles = transform.eulerAngles;
		m_fieldOfView = m_camera.fieldOfView;
		StopLateUpdte = true;
	}

	public void OnClickStage(GameObject _go)
	{
		// On the first click m_prevStageName is null, so Equals returns false and the sound plays.
		m_currentStageName = _go.name;
		if (!m_currentStageName.Equals (m_prevStageName)) {
			SoundManager.instance.PlaySEAudioProcess (Resources.Load("Sounds/Unit/Cartoon-Foley_Swish_VeryFt_") as AudioClip, false);
		}
		m_prevStageName = m_currentStageName;

		// A name that matches none of the seven leaves m_CurrentStage unchanged. When that is
		// None, Update sets no new target, and LateUpdate takes one easing step toward the old
		// targets, finds the flags already cleared, and stops.
		StopLateUpdte = false;
		if (m_currentStageName == CONSTANT.CAMERA_STAGE1)
		{
			m_CurrentStage = EcurrentStage.Stage1;
		}
		else if (m_currentStageName == CONSTANT.CAMERA_STAGE2)
		{
			m_CurrentStage = EcurrentStage.Stage2;
		}
		else if (m_currentStageName == CONSTANT.CAMERA_STAGE3)
		{
			m_CurrentStage = EcurrentStage.Stage3;
		}
		else if (m_currentStageName == CONSTANT.CAMERA_STAGE4)
		{
			m_CurrentStage = EcurrentStage.Stage4;
		}
		else if (m_currentStageName == CONSTANT.CAMERA_STAGE5)
		{
			m_CurrentStage = EcurrentStage.Stage5;
		}
		else if (m_currentStageName == CONSTANT.CAMERA_STAGE6)
		{
			m_CurrentStage = EcurrentStage.Stage6;
		}
		else if (m_currentStageName == CONSTANT.CAMERA_STAGE7)
		{
			m_CurrentStage = EcurrentStage.Stage7;
		}
	}

	public void Update()
	{
		if (StopLateUpdte) return;
		// Every branch follows the same steps and differs only in its anchor, field of view and
		// near clip plane. The anchor's local values are used as world-space targets by
		// LateUpdate.
		if (m_CurrentStage == EcurrentStage.Stage1)
		{
			cameraPos = m_Camera_ACT1.transform.localPosition;
			float f = cameraPos.x;
			// Both arms negate x, because |f| equals -f when f < 0. With the z negation below, a
			// local position of (3, 2, -5) becomes (-3, 2, 5), and a yaw of 30° becomes 210°.
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;

			f = -cameraPos.z;
			cameraPos.z = f;

			cameraAngles = m_Camera_ACT1.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			// The field of view is eased in LateUpdate, but the near clip plane is set at once.
			m_fieldOfView = 37.0f;
			m_camera.nearClipPlane = 1.0f;

			// The flags are set again on every frame while a stage is chosen, so settling is
			// judged afresh each frame in LateUpdate.
			SetStageClickCheckVariableTrue();
		}
		else if (m_CurrentStage == EcurrentStage.Stage2)
		{
			cameraPos = m_Camera_ACT2.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;
			
			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACT2.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			m_fieldOfView = 37.0f;
			m_camera.nearClipPlane = 1.0f;

			SetStageClickCheckVariableTrue();
				
		}
		else if (m_CurrentStage == EcurrentStage.Stage3)
		{
			cameraPos = m_Camera_ACT3.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;
			
			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACT3.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			m_fieldOfView = 37.0f;
			// Only Stage3 uses a near clip plane of 5.76; the other stages use 1.0.
			m_camera.nearClipPlane = 5.76f;

			SetStageClickCheckVariableTrue();
		}
		else if (m_CurrentStage == EcurrentStage.Stage4)
		{
			cameraPos = m_Camera_ACT4.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;
			
			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACT4.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			m_fieldOfView = 37.0f;
			m_camera.nearClipPlane = 1.0f;

			SetStageClickCheckVariableTrue();
		}
		else if (m_CurrentStage == EcurrentStage.Stage5)
		{
			cameraPos = m_Camera_ACT5.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;
			
			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACT5.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			m_fieldOfView = 37.0f;
			m_camera.nearClipPlane = 1.0f;

			SetStageClickCheckVariableTrue();
		}
		else if (m_CurrentStage == EcurrentStage.Stage6)
		{
			cameraPos = m_Camera_ACT6.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;

			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACT6.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			// Stage6 widens the view to 38, Stage7 to 39 and StageMAX to 51.
			m_fieldOfView = 38.0f;
			m_camera.nearClipPlane = 1.0f;

			SetStageClickCheckVariableTrue();
		}
		else if (m_CurrentStage == EcurrentStage.Stage7)
		{
			cameraPos = m_Camera_ACT7.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;

			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACT7.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			m_fieldOfView = 39.0f;
			m_camera.nearClipPlane = 1.0f;

			SetStageClickCheckVariableTrue();

		}
		else if (m_CurrentStage == EcurrentStage.StageMAX)
		{
			cameraPos = m_Camera_ACTMAX.transform.localPosition;
			float f = cameraPos.x;
			if (f < 0)
				f = Mathf.Abs(f);
			else
				f = -f;
			cameraPos.x = f;
			
			f = -cameraPos.z;
			cameraPos.z = f;
			
			cameraAngles = m_Camera_ACTMAX.transform.localEulerAngles;
			f = cameraAngles.y + 180.0f;
			cameraAngles.y = f;

			m_fieldOfView = 51.0f;
			m_camera.nearClipPlane = 1.0f;

			SetStageClickCheckVariableTrue();
		}
	}

	public void LateUpdate () {

		if (StopLateUpdte) return;

		// 카메라 포지션 변경
		transform.position = Vector3.Lerp(transform.position, cameraPos, m_CameraSpeed * Time.deltaTime);
		// 카메라 회전 변경
		Quaternion quat = Quaternion.Euler(cameraAngles);
		transform.rotation = Quaternion.Slerp(transform.rotation, quat, m_CameraSpeed * Time.deltaTime);

		// 카메라 FOV 변경
		m_camera.fieldOfView = Mathf.Lerp(m_camera.fieldOfView, m_fieldOfView, m_CameraSpeed * Time.deltaTime);
		// Approximately allows only a tiny float tolerance, so the field of view is usually the
		// last channel to settle.
		bool AX = Mathf.Approximately(m_camera.fieldOfView, m_fieldOfView);

		// 두 벡터의 에러값과 2개의 쿼터니언의 에러값.
		float tempVector = Vector3.SqrMagnitude(cameraPos - transform.position);
		float tempRot = Quaternion.Angle(quat, transform.rotation);
		if ((int)tempVector <= 0)
			m_chkV3Pos = false;
		if ((int)tempRot <= 0)
			m_chkV3Rot = false;
		if (AX == true)
			m_chkFieldView = false;

		// When all three channels have settled, easing stops, Main_MainCamea takes over with the
		// target field of view as its zoom and a 10 to 60 range, and the stage resets to None.
		if (!m_chkV3Pos && !m_chkV3Rot && !m_chkFieldView)
		{
			StopLateUpdte = true;
			m_mainMainCamera.zoom = m_fieldOfView;
			m_mainMainCamera.zoomMin = 10.0f;
			m_mainMainCamera.zoomMax = 60.0f;
			m_CurrentStage = EcurrentStage.None;
		}
	}

	/// <summary>
	/// Marks all three channels as unsettled.
	/// </summary>
	private void SetStageClickCheckVariableTrue()
	{
		m_chkV3Pos = true;
		m_chkV3Rot = true;
		m_chkFieldView = true;
	}
}
