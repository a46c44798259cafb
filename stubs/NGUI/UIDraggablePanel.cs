// Replacement for NGUI: UIDraggablePanel, a scrolled panel; ResetPosition scrolls back to where it started.
using UnityEngine;

public class UIDraggablePanel : MonoBehaviour
{
	Vector3 mStart;
	bool mHasStart;

	void Awake()
	{
		mStart = transform.localPosition;
		mHasStart = true;
	}

	public void ResetPosition()
	{
		if (mHasStart) transform.localPosition = mStart;
	}
}
