/*
 * Shows a turnable 3D preview of one unit beneath this object. SetUnitData loads the unit's
 * prefab, disables its gameplay parts, and then sizes, positions and turns it to face the camera.
 * Each frame, Update turns the model toward LookAtPos. While the object is pressed, horizontal
 * drags of the first touch or mouse change LookAtPos.y, which spins the model. Close destroys the
 * model, so SetUnitData must be called again before anything is shown.
 */
using UnityEngine;

public class MachineUnit_ObjManager : MonoBehaviour {
	
	public CharactorUI		_SetUnit_Data = null;
	public GameObject		_Set_UnitObj;
	public bool				can_Rotate  = true;
	public bool				bPressedTouch;
	
	public  Transform	LootAtPos;
	public Vector3		Obj_Pos     = Vector3.zero;
	public Vector3		Obj_Scale   = Vector3.zero;
	public Vector3		LookAtPos   = Vector3.zero;
	public string		Obj_Path    = string.Empty;
	public float		duration_rotation = 0.001f;
	
	public void Start(){
	}
	/// <summary>
	/// The prefab is loaded from the path that CharactorUI gives for the unit ID. Colliders,
	/// MobileUnit and AudioSource are turned off so the preview cannot react to input, run unit
	/// logic or play sounds.
	/// </summary>
	public void SetUnitData( CharactorUI _data ){
		_SetUnit_Data = _data;
		Obj_Path      = CharactorUI.Get_UnitObj_Path( _SetUnit_Data.unitID );
	
		_Set_UnitObj		= NGUITools.AddChild( this.gameObject, (GameObject)Resources.Load(Obj_Path) );
		
		if( _Set_UnitObj != null ){
			Collider[] colliders = _Set_UnitObj.GetComponentsInChildren<Collider>();
			foreach ( Collider collider in colliders)
			{
				collider.enabled = false;
			}
			if ( _Set_UnitObj.GetComponent<MobileUnit>() != null ) _Set_UnitObj.GetComponent<MobileUnit>().enabled = false;
			if ( _Set_UnitObj.GetComponent<AudioSource>() != null ) _Set_UnitObj.GetComponent<AudioSource>().enabled = false;
			// A duration of 0 applies the 180 degree yaw at once.
			if (_Set_UnitObj != null) iTween.RotateTo( _Set_UnitObj, new Vector3(0, 180, 0), 0.0f );
			
			NGUITools.SetLayer( _Set_UnitObj, 22 );
			_Set_UnitObj.transform.localPosition = Obj_Pos;
			
			// Taller capsules get a larger cut from Obj_Scale. For example, a height of 1.85 fails
			// the check above 1.9 and passes the check above 1.8, so an Obj_Scale of (2,2,2)
			// becomes (1.5,1.5,1.5).
			if( _Set_UnitObj.GetComponent<CapsuleCollider>().height > 1.9 ){
				_Set_UnitObj.transform.localScale = new Vector3( Obj_Scale.x-0.55f, Obj_Scale.y-0.55f, Obj_Scale.z-0.55f );
			}
			else if( _Set_UnitObj.GetComponent<CapsuleCollider>().height > 1.8 ){
				_Set_UnitObj.transform.localScale = new Vector3( Obj_Scale.x-0.5f, Obj_Scale.y-0.5f, Obj_Scale.z-0.5f );
			}
			else if( _Set_UnitObj.GetComponent<CapsuleCollider>().height > 1.7 ){
				_Set_UnitObj.transform.localScale = new Vector3( Obj_Scale.x-0.3f, Obj_Scale.y-0.3f, Obj_Scale.z-0.3f );
			}
			else if( _Set_UnitObj.GetComponent<CapsuleCollider>().height > 1.5 ){
				_Set_UnitObj.transform.localScale = new Vector3( Obj_Scale.x-0.25f, Obj_Scale.y-0.25f, Obj_Scale.z-0.25f );
			}
			else{
				_Set_UnitObj.transform.localScale = new Vector3( Obj_Scale.x-0.2f, Obj_Scale.y-0.2f, Obj_Scale.z-0.2f );
			}
			
			
			// This sets the starting yaw that Update turns the model toward. STAR_PIG starts at
			// 100 degrees and every other unit at 150.
			if (_SetUnit_Data.unitID == EUnitID.STAR_PIG)
			{
				LookAtPos = new Vector3(0,100,0);
			}
			else {
				LookAtPos = new Vector3(0,150,0);	
			}

			_Set_UnitObj.animation.Play( "idle" );
		}
	}
	
	/// <summary>
	/// Holds the last touch position seen, so each move can be turned into a delta.
	/// </summary>
	private Vector3	firstScrollPosition = Vector3.zero;
	
	/// <summary>
	/// Presses only count while can_Rotate is true. Update then keeps calling ControlObj until the
	/// press is released.
	/// </summary>
	void OnPress(bool isPressed) {
		if( can_Rotate ){
			if( isPressed ){
				bPressedTouch = true;
			}
			else{
				bPressedTouch = false;
			}
			
			ControlObj();
		}
	}
	
	void Update(){
		if( _Set_UnitObj != null ){
			// A time of 0 sets the rotation toward LookAtPos straight away each frame, with no
			// easing.
			iTween.RotateUpdate( _Set_UnitObj, LookAtPos, 0f );
		}
		
		if( bPressedTouch ){
			ControlObj();
		}
	}
	
	
	void ControlObj(){
		TouchWrapper.TouchPos[] scrollPositionList = EmptyScreenTouchOrMouse.Touches();
		
		// Only the first touch drives the rotation. Began stores its position, and each later
		// Moved or Stationary frame measures the x change from the stored value and then replaces
		// it.
		TouchWrapper.TouchPos firstScrollPosition = scrollPositionList[0];
		
		if ( TouchPhase.Began == firstScrollPosition.phase)
		{
			this.firstScrollPosition = firstScrollPosition.position;
		}
		else if ( TouchPhase.Moved == firstScrollPosition.phase || TouchPhase.Stationary == firstScrollPosition.phase)
		{
			float x = firstScrollPosition.position.x - this.firstScrollPosition.x;
			this.firstScrollPosition = firstScrollPosition.position;
			
			
			CameraScrollMode( x );
		}
	}
	
	/// <summary>
	/// The x drag is subtracted from the yaw. A drag from x 100 to x 130 gives addPos 30, so
	/// LookAtPos.y goes from 150 to 120.
	/// </summary>
	void	CameraScrollMode( float	addPos ){
		if( addPos > 0 ){
			LookAtPos  = new Vector3( LookAtPos.x, LookAtPos.y-addPos, LookAtPos.z );
		}else{
			LookAtPos  = new Vector3( LookAtPos.x, LookAtPos.y-addPos, LookAtPos.z );
		}
	}
	
	public void		Close(){
		NGUITools.DestroyImmediate( _Set_UnitObj );
	}
}
