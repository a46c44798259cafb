// Replacement for NGUI: UIAnchor, keeps an object at a side of the screen plus an offset relative to the screen size.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		TopLeft,
		TopRight,
		Center,
	}

	public Side side = Side.Center;
	public Vector2 relativeOffset = Vector2.zero;

	/// <summary>UI units are pixels with the screen centre at 0,0 and y upwards.</summary>
	void Update()
	{
		float w = Screen.width;
		float h = Screen.height;
		float x = relativeOffset.x * w;
		float y = relativeOffset.y * h;
		if (side != Side.Center)
		{
			x += (side == Side.TopLeft) ? -0.5f * w : 0.5f * w;
			y += 0.5f * h;
		}
		transform.localPosition = new Vector3(x, y, transform.localPosition.z);
	}
}
