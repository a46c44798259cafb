using UnityEngine;


// Slider 컨트롤
public class UtilitiesSlider : MonoBehaviour
{
	public Transform target_ReciveEvent; 		// 어떤 오브젝트에 데이타를 보내줄지~ target.SendMessage("OnSliderChange", currentValue);
		
	public UISprite Foreground;					// Collider(UIButton)하고 view(Sprite) 하고 방식이 달라서 2개를 조합한 방법기 때문에..
												// Foreground 	: 배경
	public UISprite Thumb;						// view(버튼)
	
	public bool 	isHorizon = false;
	public float 	Value_ratio;
	
	private BoxCollider mCol;
	private Transform  mTrans;


	void Awake () 
	{
		mTrans = transform;
		// Dragging only works when this object has a BoxCollider; UpdateDrag returns early
		// otherwise.
		mCol = collider as BoxCollider;

	}
	
	// 리셋 버튼 클릭!
	public void OnReset() 
	{
		Set_ratio(0f);
	}
	
	public void Set_ratio(float _ratio)
	{
		// 값 체크.
		if(_ratio < 0) _ratio = 0;
		// Clamped to 0..1 because the value feeds fillAmount and the thumb's local position
		// directly.
		if(_ratio > 1) _ratio = 1;
		Value_ratio = _ratio;

		// 썸네일의 위치 조정.
		if(Thumb != null){
			if(isHorizon) {
				// The thumb is placed at the raw ratio in local units, so the slider's local space
				// must span 0..1 along the chosen axis.
				Thumb.transform.localPosition = new Vector3(Value_ratio, 0f, 0f);
			}else {
				Thumb.transform.localPosition = new Vector3(0f, Value_ratio, 0f);
			}
		}

		// 배경의 Fill 비율을 조정.
		Foreground.fillAmount = Value_ratio;
		
		
		// 조정된 값을 보내줌.
		if(target_ReciveEvent != null) target_ReciveEvent.SendMessage("OnSliderChange", Value_ratio);
	}

	
	void OnPress (bool pressed) {
		// Touch ID -100 is skipped on press, so that input only moves the slider through OnDrag.
		if (pressed && UICamera.currentTouchID != -100) {
			UpdateDrag();
		}
	}	
	void OnDrag (Vector2 delta) {
		UpdateDrag();
	}

	// 값을 변경.
	void UpdateDrag()
	{
		if (mCol == null || UICamera.currentCamera == null || UICamera.currentTouch == null)
			return;
		
		// Clears the pending click so a drag on the slider is not also delivered as a click.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		
		// Create a plane and a ray, and set the point forward as the reference.
		Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
		Plane plane = new Plane(mTrans.rotation * Vector3.back, mTrans.position);
		
		// If the ray doesn't hit the plane, do nothing
		float dist;
		if (!plane.Raycast(ray, out dist)) return;
		
		Vector3 point = mTrans.InverseTransformPoint(ray.GetPoint(dist));
		
		Vector3 v = point;
		
		// The hit point in the slider's local space is used directly as the ratio and then clamped
		// by Set_ratio.
		Set_ratio( isHorizon ?  v.x : v.y);
	}


}
