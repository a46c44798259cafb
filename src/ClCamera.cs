/*
 * Places a Unity camera each frame according to a selectable mode and shakes it on request. A
 * singleton reference is set in Awake. Start maps each mode to a per-frame routine, and LateUpdate
 * runs the routine for the current mode, then adds shake when either shake list holds entries. The
 * framed modes compute a target point and a camera point from the look-at settings, offset and
 * zoom, and pass both to ApplyNewPosition, which moves the camera smoothly or instantly, aims it,
 * and records the position and the heading and pitch fields. The free mode instead steers the
 * camera from keyboard and mouse input through those heading and pitch fields, while MoveToCamera
 * slides the camera toward the targetPos field that the routines also write.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ClCamera : MonoBehaviour
{
    private static ClCamera instance = null;
    /// <summary>
    /// Returns the instance registered in Awake; it is null before any ClCamera has awoken, and
    /// with two instances the later Awake wins.
    /// </summary>
    public static ClCamera Instance(){

        return ClCamera.instance;

    }
    void Awake(){
        ClCamera.instance = this;
    }
	
    #region Inner Interface
    /// <summary>
    /// A parameterless routine that places the camera for one mode; Start registers one per mode in
    /// dicCameraProcess.
    /// </summary>
    private delegate void CameraProcess();
    
    /// <summary>
    /// LateUpdate reads this value every frame, so a change takes effect on the next LateUpdate.
    /// </summary>
    public enum ClCameraState
    {
        CLCAM_ISO = 0,
        CLCAM_FRONT,
        CLCAM_SIDE,
        CLCAM_FREE,
        CLCAM_TOP,
        CLCAM_FIRST,
        CLCAM_TAUNT
    }

    /// <summary>
    /// Chooses the target point: the LOOKAT_OBJECT position or LOOKAT_POS. For LOOKAT_NOTSET and
    /// LOOKAT_FORWARD there is no target, so CameraProcess_ISO returns early and the other routines
    /// use the world origin.
    /// </summary>
    public enum LOOKAT
    {
        LOOKAT_NOTSET = 0,
        LOOKAT_GAMEOBJECT,
        LOOKAT_SOMEPOSITION,
        LOOKAT_FORWARD
    }
    #endregion

    #region Public Variables
    public ClCameraState CAMERA_STATE
    {
        get { return this.cameraState; }
        set { this.cameraState = value; }
    }

    public bool FOLLOW_TARGET
    {
        get { return this.bFollowTarget; }
        set { this.bFollowTarget = value; }
    }

    public Vector3 CAMPOS_OFFSET
    {
        get { return this.positionOffset; }
        set { this.positionOffset = value; }
    }

    public Vector3 CAMPOS_TAUNT
    {
        get { return this.TAUNTposition; }
        set { this.TAUNTposition = value; }
    }

    public LOOKAT LOOK_AT_TARGET
    {
        get { return this.lookAtTarget; }
        set { this.lookAtTarget = value; }
    }

    public GameObject LOOKAT_OBJECT
    {
        get{ return this.lookAt_Object; }
        set{ this.lookAt_Object = value; }
    }

    public Vector3 LOOKAT_OBJECT_OFFSET
    {
        get { return this.lookAt_ObjectOffset; }
        set { this.lookAt_ObjectOffset = value; }
    }

    public Vector3 LOOKAT_POS
    {
        get { return this.lookAt_Pos; }
        set { this.lookAt_Pos = value; }
    }

    public bool SMOOTH_ROT
    {
        get { return this.bSmooth; }
        set { this.bSmooth = value; }
    }

    /// <summary>
    /// LateUpdate overwrites this from the shake lists before reading it, so setting it from
    /// outside does not by itself start or stop shaking.
    /// </summary>
    public bool SHAKE
    {
        get { return this.cameraShakeOn; }
        set { this.cameraShakeOn = value; }
    }

    /// <summary>
    /// LateUpdate replaces this with 0.2 or 0.08 whenever a shake list has entries, which is the
    /// only case in which shaking runs.
    /// </summary>
    public float SHAKE_AMOUNT
    {
        get { return this.shakeAmount; }
        set { this.shakeAmount = value; }
    }


    /// <summary>
    /// Only the count of each list is read, so any entry, true or false, turns shaking on. The big
    /// list takes precedence and gives 0.2 instead of 0.08.
    /// </summary>
    public List<bool> cameraSmallShakeList = new List<bool>();
    public List<bool> cameraBigShakeList = new List<bool>();

    public float ZOOM
    {
        get { return this.zoom; }
        set { this.zoom = value; }
    }

    public float X_DAMPING
    {
        get { return this.xDamping; }
        set { this.xDamping = value; }
    }

    public float Y_DAMPING
    {
        get { return this.yDamping; }
        set { this.yDamping = value; }
    }

    public float Z_DAMPING
    {
        get { return this.zDamping; }
        set { this.zDamping = value; }
    }

    public float ROT_DAMPING
    {
        get { return this.rotationDamping; }
        set { this.rotationDamping = value; }
    }

    public float ROT_ABOUT
    {
        get { return this.rotateAboutAngle; }
        // Assigning an angle also turns smoothing off, so ApplyNewPosition then places the camera
        // instantly and orbits it by this angle around the target.
        set { this.bSmooth = false; this.rotateAboutAngle = value; }
    }
    #endregion
    
    #region 멤버 함수

    [SerializeField]
    protected ClCameraState cameraState = ClCameraState.CLCAM_ISO;
    [SerializeField]
    protected LOOKAT lookAtTarget = LOOKAT.LOOKAT_NOTSET;
    [SerializeField]
    protected GameObject lookAt_Object = null;
    [SerializeField]
    protected bool cameraShakeOn = false;
    [SerializeField]
    protected float rotateAboutAngle = 0.0f;

    [SerializeField]
    protected bool bFollowTarget = true;
    [SerializeField]
    protected Vector3 positionOffset = Vector3.zero;
    [SerializeField]
    protected Vector3 TAUNTposition = Vector3.zero;
    protected Vector3 lookAt_ObjectOffset = Vector3.zero;
    [SerializeField]
    protected Vector3 lookAt_Pos = Vector3.zero;
    [SerializeField]
    protected bool bSmooth = true;
    [SerializeField]
    protected float shakeAmount = 0.1f;

    /// <summary>
    /// Recorded at the end of ApplyNewPosition, before LateUpdate adds shake. Routines with
    /// bFollowTarget off feed it back as newCamPos.
    /// </summary>
    private Vector3 lastCamPos = Vector3.zero;

    /// <summary>
    /// The point the camera aims at. Each mode routine writes it, and the MoveToCameraProcess loop
    /// reads it on every step.
    /// </summary>
    private Vector3 targetPos = Vector3.zero;
    private Vector3 newCamPos = Vector3.zero;

    /// <summary>
    /// Maps each mode to its routine; Start fills it and LateUpdate looks it up every frame.
    /// </summary>
    private Dictionary<ClCameraState, CameraProcess> dicCameraProcess =
                                    new Dictionary<ClCameraState, CameraProcess>();
    
    //camera variable for CLCAM_ISO, CLCAM_FRONT, CLCAM_SIDE, CLCAM_TOP
    [SerializeField]
    protected float zoom = 1.0f;
    public float zoomMax = 5.0f;
    public float zoomMin = 1.3f;
    public float zoomRate = 0.01f; //unity original scroll speed

    /// <summary>
    /// The angle in degrees by which ISO and Taunt rotate the (0,1) direction that scales the x and
    /// z of positionOffset.
    /// </summary>
    public float orthoAngle = 45;

    #region Ortho Camera Variable

    /// <summary>
    /// These are lerp rates for ApplyNewPosition. The share of the remaining gap closed each frame
    /// is damping × deltaTime, clamped to 1.
    /// </summary>
    [SerializeField]
    protected float xDamping = 2.0f;
    [SerializeField]
    protected float yDamping = 2.0f;
    [SerializeField]
    protected float zDamping = 2.0f;

    [SerializeField]
    protected float rotationDamping = 3.0f;
    /// <summary>
    /// Scratch values for one smoothing step; they are reassigned from the transform and the
    /// targets every frame, so nothing carries over between frames.
    /// </summary>
    private float wantedRotationAngle = 0;
    private float wantedX = 0;
    private float wantedY = 0;
    private float wantedZ = 0;

    private Quaternion currentRotation = Quaternion.identity;

    private float currentRotationAngle = 0;
    private float currentX = 0;
    private float currentY = 0;
    private float currentZ = 0;

    private Vector3 tempCamPos = Vector3.zero;
    #endregion
    #region Free Camera Variable
    public float freeCamSensitivityRotX = 2.0f;
    public float freeCamSensitivityRotY = 2.0f;
    
    public float freeCamSensitivityMoveX = 1.6f;
    public float freeCamSensitivityMoveY = 0.4f;

    /// <summary>
    /// Heading and pitch in degrees that the free camera writes to localEulerAngles, with roll
    /// always 0.
    /// </summary>
    float mHdg;
    float mPitch;

    #endregion

    #endregion

    /// <summary>
    /// ISO, FRONT and SIDE all map to CameraProcess_FRONT, and CLCAM_FIRST gets no entry.
    /// </summary>
    void Start()
    {
        this.dicCameraProcess[ClCameraState.CLCAM_ISO] = CameraProcess_FRONT;
        this.dicCameraProcess[ClCameraState.CLCAM_FRONT] = CameraProcess_FRONT;
        this.dicCameraProcess[ClCameraState.CLCAM_SIDE] = CameraProcess_FRONT;
        this.dicCameraProcess[ClCameraState.CLCAM_FREE] = CameraProcess_FREE;
        this.dicCameraProcess[ClCameraState.CLCAM_TOP] = CameraProcess_TOP;
        this.dicCameraProcess[ClCameraState.CLCAM_TAUNT] = CameraProcess_Taunt;
    }

    void LateUpdate()
    {
        // Dispatch runs in LateUpdate so the camera is placed after targets have moved this frame.
        // Only the states registered in Start have an entry here; any other state places nothing.
        CameraProcess process;
        if (this.dicCameraProcess.TryGetValue(cameraState, out process))
            process.Invoke();

        // The shake decision is rebuilt from the lists every frame. Shake is applied after the
        // routine has placed the camera, so the offset sits on top of this frame's placement.
        if (cameraBigShakeList.Count > 0)
        {
				SHAKE_AMOUNT = 0.2f;
                this.SHAKE = true;
        }
        else if (cameraSmallShakeList.Count > 0)
        {
				this.SHAKE_AMOUNT = 0.08f;
				this.SHAKE = true; // 무조건 카메라가 쉐킹하게
        }
        else
        {
            this.SHAKE = false;
        }

        if (this.SHAKE)
            CameraShakeProcess();
    }

    /// <summary>
    /// 카메라 인스턴스 반환
    /// </summary>
    public Camera CurrentCamera()
    {
        // Returns the Camera component on this GameObject through the component's camera shortcut.
        return this.camera;
    }

    /// <summary>
    /// 카메라 SHAKE 수행
    /// </summary>
    void CameraShakeProcess()
    {

        Vector3 shakeAmount = Vector3.zero;

        shakeAmount = UnityEngine.Random.insideUnitSphere * this.SHAKE_AMOUNT;
        // Zeroing y keeps the shake horizontal. With SHAKE_AMOUNT 0.2 the x/z offset is at most
        // 0.2 units long.
        shakeAmount.y = 0;

        // The offset is added to the position already placed; next frame the smoothing in
        // ApplyNewPosition starts from this shaken position.
        this.transform.position += shakeAmount;

    }

    /// <summary>
    /// For GAMEOBJECT the target is the object position without positionOffset, but for
    /// SOMEPOSITION the offset is added. In GAMEOBJECT mode LOOKAT_OBJECT must be assigned, or the
    /// transform access throws.
    /// </summary>
    public void CameraProcess_ISO()
    {
        this.newCamPos = Vector3.zero;
        this.targetPos = Vector3.zero;

        if (this.lookAtTarget == LOOKAT.LOOKAT_GAMEOBJECT)
            this.targetPos = this.LOOKAT_OBJECT.transform.position;
        else if (this.lookAtTarget == LOOKAT.LOOKAT_SOMEPOSITION)
            this.targetPos = this.LOOKAT_POS + positionOffset;
        else
        {
            Debug.Log("[ClCamera] CameraProcess_ISO called without LOOKAT_GAMEOBJECT or LOOKAT_SOMEPOSITION set");
            return;
        }

        if (this.bFollowTarget)
        {
            this.newCamPos = this.targetPos;

            //ortho view angle offset
            float rad = orthoAngle * Mathf.Deg2Rad;

            // Rotating (0,1) by orthoAngle gives (−sin, cos), which is (−0.707, 0.707) at 45
            // degrees.
            Vector2 temp = new Vector2(0.0f, 1.0f);
            float cos = Mathf.Cos(rad);
            float sin = Mathf.Sin(rad);

            float x = temp.x;
            temp.x = x * cos - temp.y * sin;
            temp.y = x * sin + temp.y * cos;

            // Example: zoom 1, offset (10,10,10) and a target at the origin put the camera at
            // (−7.07, 10, 7.07).
            this.newCamPos.x += ZOOM * temp.x * positionOffset.x;
            this.newCamPos.z += ZOOM * temp.y * positionOffset.z;

            this.newCamPos.y += ZOOM * positionOffset.y;
        }
        else
        {
            this.newCamPos = this.lastCamPos;
        }

        this.ApplyNewPosition(newCamPos, targetPos);
    }

    /// <summary>
    /// The offset is added to the target and then again, scaled by zoom, to the camera. With the
    /// object at the origin, offset (0,5,−10) and zoom 1, the camera aims at (0,5,−10) from
    /// (0,10,−20). For NOTSET or FORWARD the target stays at the origin and the camera sits at
    /// offset × zoom.
    /// </summary>
    private void CameraProcess_FRONT()
    {
        this.targetPos = Vector3.zero;
        this.newCamPos = Vector3.zero;

        if (lookAtTarget == LOOKAT.LOOKAT_GAMEOBJECT)
            this.targetPos = this.lookAt_Object.transform.position + positionOffset;
        else if (lookAtTarget == LOOKAT.LOOKAT_SOMEPOSITION)
            this.targetPos = this.lookAt_Pos + positionOffset;

        if (bFollowTarget)
        {
            this.newCamPos = this.targetPos + positionOffset * this.zoom;
        }
        else
        {
            this.newCamPos = lastCamPos;
        }

        this.ApplyNewPosition(newCamPos, targetPos);
    }

    /// <summary>
    /// Does the same computation as CameraProcess_FRONT.
    /// </summary>
    private void CameraProcess_SIDE()
    {
        this.targetPos = Vector3.zero;
        this.newCamPos = Vector3.zero;

        if(lookAtTarget == LOOKAT.LOOKAT_GAMEOBJECT)
            this.targetPos = this.lookAt_Object.transform.position + this.positionOffset;
        else if (lookAtTarget == LOOKAT.LOOKAT_SOMEPOSITION)
            this.targetPos = this.lookAt_Pos + positionOffset;

        if (bFollowTarget)
        {
            this.newCamPos = this.targetPos + positionOffset * this.zoom;
        }
        else
        {
            this.newCamPos = lastCamPos;
        }

        this.ApplyNewPosition(newCamPos, targetPos);
    }
    
    /// <summary>
    /// The target ignores positionOffset. The camera goes to target + TAUNTposition and then gets
    /// the same rotated, zoom-scaled offset as ISO. With target at the origin, TAUNTposition
    /// (0,2,0), offset (10,10,10), zoom 1 and 45 degrees, it lands at (−7.07, 12, 7.07).
    /// </summary>
    private void CameraProcess_Taunt()
    {
        this.targetPos = Vector3.zero;
        this.newCamPos = Vector3.zero;

        if (lookAtTarget == LOOKAT.LOOKAT_GAMEOBJECT)
            this.targetPos = this.lookAt_Object.transform.position;
        else if (lookAtTarget == LOOKAT.LOOKAT_SOMEPOSITION)
            this.targetPos = this.lookAt_Pos;

        if (bFollowTarget)
        {
            this.newCamPos = this.targetPos + TAUNTposition;
            //ortho view angle offset
            float rad = orthoAngle * Mathf.Deg2Rad;

            Vector2 temp = new Vector2(0.0f, 1.0f);
            float cos = Mathf.Cos(rad);
            float sin = Mathf.Sin(rad);

            float x = temp.x;
            temp.x = x * cos - temp.y * sin;
            temp.y = x * sin + temp.y * cos;

            this.newCamPos.x += ZOOM * temp.x * positionOffset.x;
            this.newCamPos.z += ZOOM * temp.y * positionOffset.z;

            this.newCamPos.y += ZOOM * positionOffset.y;
        }
        else
        {
            this.newCamPos = lastCamPos;
        }

        this.ApplyNewPosition(newCamPos, targetPos);
    }

    /// <summary>
    /// Does the same computation as CameraProcess_FRONT.
    /// </summary>
    private void CameraProcess_TOP()
    {
        this.targetPos = Vector3.zero;
        this.newCamPos = Vector3.zero;

        if (lookAtTarget == LOOKAT.LOOKAT_GAMEOBJECT)
            this.targetPos = this.lookAt_Object.transform.position + positionOffset;
        else if (lookAtTarget == LOOKAT.LOOKAT_SOMEPOSITION)
            this.targetPos = this.lookAt_Pos + positionOffset;

        if (bFollowTarget)
        {
            this.newCamPos = this.targetPos + positionOffset * this.zoom;
        }
        else
        {
            this.newCamPos = lastCamPos;
        }
        this.ApplyNewPosition(newCamPos, targetPos);
    }

    /// <summary>
    /// Adds to the angle without wrapping, and only in GAMEOBJECT mode; calls in other modes are
    /// dropped. Unlike ROT_ABOUT, it leaves smoothing unchanged.
    /// </summary>
    public void RotateAbout(float _angle)
    {
        if(this.lookAtTarget == LOOKAT.LOOKAT_GAMEOBJECT)
            this.rotateAboutAngle += _angle;
    }

    /// <summary>
    /// Rotates the transform right away. In the framed modes the next LateUpdate places the camera
    /// again, either instantly or by lerping from here.
    /// </summary>
    public void RotateAbout(Vector3 _point, Vector3 _axis, float _angle)
    {
        this.transform.RotateAround(_point, _axis, _angle);
    }

    /// <summary>
    /// Rotates point about pivot by Euler angles. For example, point (1,0,0), pivot at the origin
    /// and angles (0,90,0) give (0,0,−1).
    /// </summary>
    private Vector3 RotatePointAroundPivot(Vector3 point, Vector3 pivot, Vector3 angles)
    {
        Vector3 dir = point - pivot;
        dir = Quaternion.Euler(angles) * dir;
        point = dir + pivot;
        return point;
    }
    // 카메라를 움직이는 do
    public void ApplyNewPosition(Vector3 newPosition, Vector3 targetPos)
    {
        // In CLCAM_FREE nothing is moved; only the heading and pitch fields below are refreshed.
        if (cameraState != ClCameraState.CLCAM_FREE)
        {
            if (bSmooth)
            {
                wantedRotationAngle = this.rotateAboutAngle;
                wantedX = newPosition.x;
                wantedY = newPosition.y;
                wantedZ = newPosition.z;

                currentRotationAngle = this.transform.eulerAngles.y;
                currentX = this.transform.position.x;
                currentY = this.transform.position.y;
                currentZ = this.transform.position.z;

                // LerpAngle takes the shorter way round, so going from 350 to 10 passes through 0.
                currentRotationAngle =
                    Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);

                // Example: xDamping 2 at 60 fps gives t ≈ 0.033, closing about 3.3% of the x gap
                // each frame. Lerp clamps t, so a long frame where damping × deltaTime ≥ 1 snaps
                // to newPosition.
                currentX = Mathf.Lerp(currentX, wantedX, this.xDamping * Time.deltaTime);
                currentY = Mathf.Lerp(currentY, wantedY, this.yDamping * Time.deltaTime);
                currentZ = Mathf.Lerp(currentZ, wantedZ, this.zDamping * Time.deltaTime);

                currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
                // The smoothed path starts from targetPos; the components below set the final
                // position.
                this.transform.position = targetPos;
                this.transform.position -= currentRotation * Vector3.forward;

                tempCamPos = this.transform.position;
                tempCamPos.x = currentX;
                tempCamPos.y = currentY;
                tempCamPos.z = currentZ;

                // The final position is exactly the lerped components, and the LookAt below sets
                // the orientation.
                this.transform.position = tempCamPos;
            }
            else
            {
                this.transform.position = newPosition;
            }

            // Aiming comes after the move in both branches, so the camera faces targetPos from its
            // new place.
            this.transform.LookAt(targetPos);

            // In follow mode newPosition is computed fresh each frame, so the orbit by
            // rotateAboutAngle is absolute. With follow off, newPosition is last frame's already
            // rotated position, and rotating it again would add the angle every frame.
            if (bSmooth == false && bFollowTarget)
            {
                this.transform.RotateAround(targetPos, Vector3.up, this.rotateAboutAngle);
            }

            // The position is recorded after moving, so with bFollowTarget off, newCamPos is the
            // position placed last frame and the camera holds still.
            this.lastCamPos = this.transform.position;

        }

        // Kept in sync here so that after a switch to CLCAM_FREE, ChangeHeading and ChangePitch
        // continue from the current view instead of snapping.
        mPitch = transform.rotation.eulerAngles.x;
        mHdg = transform.rotation.eulerAngles.y;

    }

    private void CameraProcess_FREE()
    {
        // The scroll moves the camera along its view direction at 100 units per second per unit of
        // scroll axis.
        Vector3 forward = this.transform.forward;
        forward.Normalize();
        this.transform.position += forward * Input.GetAxis( "Mouse ScrollWheel" ) * 100.0f * Time.deltaTime;
        
        float translationX = Input.GetAxis( "Horizontal" ) * freeCamSensitivityMoveX;
        float translationY = Input.GetAxis( "Vertical" ) * freeCamSensitivityMoveY;

        // With LeftAlt held, the axes slide the camera along its right and up vectors; otherwise
        // Vertical moves it forward and Horizontal turns it.
        if( Input.GetKey( KeyCode.LeftAlt ) )
        {
            Strafe( translationX );
            Strafe2( translationY );
        }
        else
        {
            MoveForwards( translationY );
            ChangeHeading( translationX );
        }

        // Mouse look runs only while a button is down, and only the right button turns the view.
        // The left button alone passes this check and changes nothing.
        if( !Input.GetMouseButton(0) && !Input.GetMouseButton(1) ) return;

        // These locals shadow the fields and hold this frame's deltas, which ChangeHeading and
        // ChangePitch add to the fields.
        float mHdg = Input.GetAxis( "Mouse X" ) * freeCamSensitivityRotX;
        float mPitch = Input.GetAxis( "Mouse Y" ) * freeCamSensitivityRotY;

        if( Input.GetMouseButton(1) )
        {
            ChangeHeading( mHdg );
            // Pitch is negated so that moving the mouse up tilts the view up, since a positive x
            // rotation looks down.
            ChangePitch( -mPitch );
        }
        
        
    }

    void MoveForwards(float aVal)
    {
        Vector3 lKForward = this.transform.forward;
        lKForward.Normalize();
        this.transform.position += aVal * lKForward;
    }
        
    void Strafe(float aVal)
    {
        this.transform.position += aVal * this.transform.right;
    }

    void Strafe2(float aVal)
    {
        this.transform.position += aVal * this.transform.up;
    }

    void ChangeHeight(float aVal)
    {
        this.transform.position += aVal * Vector3.up;
    }

    /// <summary>
    /// Rebuilds the whole orientation from both fields each time, so any roll is cleared.
    /// </summary>
    void ChangeHeading(float aVal)
    {
        mHdg += aVal;
        WrapAngle( ref mHdg );
        this.transform.localEulerAngles = 
            new Vector3( mPitch, mHdg, 0 );
    }

    void ChangePitch(float aVal)
    {
        mPitch += aVal;
        WrapAngle( ref mPitch );
        this.transform.localEulerAngles = new Vector3( mPitch, mHdg, 0 );
    }

    /// <summary>
    /// Corrects by at most one turn: 365 becomes 5 and −370 becomes −10, while 800 only drops to
    /// 440.
    /// </summary>
    public static void WrapAngle( ref float angle )
    {
        if( angle < -360 ) { angle += 360; }
        if( angle > 360 ) { angle -= 360; }
    }

    /// <summary>
    /// The argument is where the slide starts, and the end point is the targetPos field, which here
    /// is LOOKAT_POS + positionOffset. StopAllCoroutines first ends any earlier slide and every
    /// other coroutine on this component.
    /// </summary>
    public void MoveToCamera(Vector3 targetPos, float moveSpeed)
    {
        this.lookAtTarget = ClCamera.LOOKAT.LOOKAT_SOMEPOSITION;

        this.StopAllCoroutines();
        this.StartCoroutine(MoveToCameraProcess(targetPos, moveSpeed));
    }

    IEnumerator MoveToCameraProcess(Vector3 pos, float moveSpeed)
    {
        // Waiting one frame lets settings changed right after the call, such as LOOKAT_POS, count
        // before the end point is read.
        yield return null;

        this.targetPos = Vector3.zero;

        if (this.lookAtTarget == ClCamera.LOOKAT.LOOKAT_GAMEOBJECT)
            this.targetPos = this.LOOKAT_OBJECT.transform.position;
        else if (this.lookAtTarget == ClCamera.LOOKAT.LOOKAT_SOMEPOSITION)
            this.targetPos = this.LOOKAT_POS + this.positionOffset;

        // this.targetPos is read on every step, and the mode routines also rewrite it, so the end
        // point follows whatever the active routine last computed. The loop stops once within 1
        // unit.
        while ((pos - this.targetPos).sqrMagnitude > 1.0f)
        {
            Vector3 dir = this.targetPos - pos;
            dir.Normalize();

            // Example: moveSpeed 10 with deltaTime 0.02 advances pos 0.2 units per step.
            pos = pos + dir * moveSpeed * Time.deltaTime;

            this.transform.position = pos;

            // Each step resumes after the next FixedUpdate, so the slide advances on physics
            // updates.
            yield return new WaitForFixedUpdate();
        }
        
    }
}
