/*
 * Positions a guardian skill effect every frame, in the editor too, except while its own animation
 * is playing. A parvati effect is parented to the owning team's guardian icon. Other effects sit
 * at the battle's centre or team effect points when the battle camera is in iso mode, and are
 * otherwise pinned to the centre or an edge of the UI camera's screen. Side picks the team or
 * edge, and for Left and Right it also sets the facing.
 */
using UnityEngine;

/// <summary>
/// This script can be used to keep this or another object anchored to the specified position on the screen.
/// </summary>

[ExecuteInEditMode]
public class UIAnchor_GuardianSkillEffect : MonoBehaviour
{
	
	public GuardianID Owner_guardianID;
	// Camera to use for anchor bounds. Set this if you're using NGUI on only some cameras within your scene.
	public Camera uiCamera = null;
	public BattleMain battlemain;

	public Transform mTrans;
	Animation mAnim;

	public bool BlockxPos;
	public bool BlockyPos;

	public Side side = Side.Center;
	Rect mRect = new Rect();

	/// <summary>
	/// Cache the transform;
	/// </summary>

	void Awake ()
	{
		mTrans = transform;
		mAnim = animation;
        

		// The BattleMain is found by object name. When no BattleManager exists, battlemain stays
		// null and non-parvati effects can only use screen anchoring.
		GameObject	obj = GameObject.Find("BattleManager");
		if(obj != null){
			battlemain = (obj.GetComponent("BattleMain") as BattleMain);
		}
	}

	/// <summary>
	/// Update the anchor.
	/// </summary>

	void Start ()
	{
		if (uiCamera == null)
		{
			// A parvati effect is moved to layer 19 and uses the battle's GUI camera. Any other
			// effect uses the camera that renders its current layer.
			if (Owner_guardianID == GuardianID.parvati) {
				NGUITools.SetLayer(this.gameObject, 19);
				uiCamera = battlemain.GuiCamera;
			}
			else {
				uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
			}
		}
		// Update runs once here so placement happens as soon as the camera is known.
		Update();
	}

	void Update ()
	{
		if (mAnim != null && mAnim.enabled && mAnim.isPlaying)
			return;

		bool anchored = false;
		if (uiCamera != null)
		{
			anchored = true;
			mRect = uiCamera.pixelRect;
		}
		else
		{
			return;
		}

		if(Owner_guardianID == GuardianID.parvati){
			if(side == Side.Left){
				mTrans.parent = battlemain.battleUI.team1GuardianMan._guardian_1_UIActiveMan.icon.transform;
				mTrans.localPosition = new Vector3(0, 0, 1000);
				iTween.RotateUpdate(gameObject, new Vector3(0,0,0), 0);
			}
			if(side == Side.Right){
				mTrans.parent = battlemain.battleUI.team2GuardianMan._guardian_2_UIActiveMan.icon.transform;
				mTrans.localPosition = new Vector3(0, 0, 1000);
				iTween.RotateUpdate(gameObject, new Vector3(0,0,0), 0);
			}
		}else if(battlemain != null && battlemain.battleUI != null && battlemain.battleUI.CameraEvent.iso_mode){
			if(side == Side.Center){
				mTrans.position = battlemain.EffectCenterPos.position;
			}
			if(side == Side.Left){
				mTrans.position = battlemain.EffectTeam1Pos.position;
				iTween.RotateUpdate(gameObject, new Vector3(0,0,0), 0);
			}
			if(side == Side.Right){
				mTrans.position = battlemain.EffectTeam2Pos.position;
				iTween.RotateUpdate(gameObject, new Vector3(0,180,0), 0);
			}
		}
		else{
			

		if (anchored)
		{
			// The anchor point starts at the centre of the camera's pixel rect. On a 1280x720 rect
			// that is (640, 360); Right moves x to 1280 and Left moves it to 0.
			float x = (mRect.xMin + mRect.xMax) * 0.5f;
			float y = (mRect.yMin + mRect.yMax) * 0.5f;
			Vector3 v = new Vector3(x, y, 0f);
			
			if (side != Side.Center)
			{
				if (side == Side.Right) v.x = mRect.xMax;
				else if (side == Side.Center) v.x = x;
				else v.x = mRect.xMin;
				
				// Side.None lands in both else branches, which gives the bottom-left corner (xMin,
				// yMin).
				if (side == Side.Left || side == Side.Center || side == Side.Right) v.y = y;
				else v.y = mRect.yMin;
			}
			
			if (anchored)
			{
				if (uiCamera.orthographic)
				{
					v.x = Mathf.Round(v.x);
					v.y = Mathf.Round(v.y);
				}
				
				// Depth comes from the effect's current screen position, so the converted world
				// point keeps its distance from the camera.
				v.z = uiCamera.WorldToScreenPoint(mTrans.position).z;
				v = uiCamera.ScreenToWorldPoint(v);
			}
			
			Vector3 targetLocalPos = Vector3.zero;
			
			// BlockxPos keeps the current world x and BlockyPos keeps the current world y. With
			// both set, the position is left alone.
			if(BlockxPos == true && BlockyPos == true){
				
			}else if(BlockxPos == true){
				targetLocalPos = new Vector3(mTrans.position.x, v.y, v.z);;
			}
			else if(BlockyPos == true){
				targetLocalPos = new Vector3(v.x, mTrans.position.y, v.z);;
			}
			else{
				targetLocalPos = v;
			}
			
			if(mTrans.position != targetLocalPos){
				if(BlockxPos == true && BlockyPos == true){
				}else if(BlockxPos == true){
					mTrans.position = targetLocalPos;
				}else if(BlockyPos == true){
					mTrans.position = targetLocalPos;
				}else{
					mTrans.position = targetLocalPos;
				}
			}

			if (side == Side.Left)
			{
				iTween.RotateUpdate(gameObject, new Vector3(0,0,0), 0);
			}
			if (side == Side.Right)
			{
				iTween.RotateUpdate(gameObject, new Vector3(0,180,0), 0);
			}
		}
		}
	}
	
	public enum Side
	{
		Left,
		Right,
		Center,
		None,
	}
	
	
}
