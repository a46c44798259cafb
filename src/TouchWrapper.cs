/*
 * Wraps Unity touch input. Touches copies the phase, position, finger id and tap count of one
 * touch into a new TouchPos, and touchCount forwards Input.touchCount, so valid IDs run from 0 to
 * touchCount-1.
 */
using UnityEngine;

public class TouchWrapper  {

	public class TouchPos
	{
		public Vector3 position;
		public TouchPhase phase;
		public int fingerID;
		public int tapCount;
	}
	
	public static TouchPos Touches(int ID)
	{

		TouchPos newTouchPos=new TouchPos();
		newTouchPos.phase=Input.touches[ID].phase;
		newTouchPos.position=Input.touches[ID].position;
		newTouchPos.fingerID=Input.touches[ID].fingerId;
		newTouchPos.tapCount=Input.touches[ID].tapCount;
		
		return newTouchPos;
	}
	
	public static int touchCount
	{
		get
		{
			return Input.touchCount;
		}
	}
	
	static bool MouseClicked(int button)
	{
		return Input.GetMouseButtonDown(button) || Input.GetMouseButton(button)  || Input.GetMouseButtonUp(button);
	}
}
