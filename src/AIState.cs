/*
 * Base state driven by AIController: its DoTransition calls OnExitState on the old state and
 * OnEnterState on the new one, and its Update forwards deltaTime here; all three do nothing in
 * this base.
 */
using UnityEngine;

public class AIState
{
	public BaseUnit owner;
	
	public AIState(BaseUnit owner)
	{
		this.owner = owner;
	}
	
	public virtual void OnEnterState (){}
	public virtual void OnExitState (){}
	
	public virtual void Update (float deltaTime)
	{
	}
	
	public virtual void Render (int line)
	{
		Camera camera = ClCamera.Instance().camera;
		
		// Position of the current behavior
		Vector3 pos = camera.WorldToScreenPoint(owner.transform.position + new Vector3(0f, 3.3f, 0f));
		
		// Current string size
		float width = 100;
		float height = 20;
		
		// Upper left corner of the window
		float top = pos.x - (width * 0.5f);
		float left = Screen.height - pos.y - height - (float)(line * height) - 30;
		
		Rect rect = new Rect(top, left, width, height);
		GUI.Label(rect, GetDescription());
	}
	
	public virtual string GetDescription()
	{
		return "None";
	}
}
