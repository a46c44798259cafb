// Replacement for NGUI: UITweener, the base of the tweens; plays once over its duration, then calls onFinished.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public delegate void OnFinished(UITweener tween);

	public OnFinished onFinished;
	public float duration = 1f;
	public float delay = 0f;

	float mTime;

	/// <summary>Puts the tweened value at factor (0 = start, 1 = end).</summary>
	protected abstract void OnUpdate(float factor);

	/// <summary>Starts again from the beginning.</summary>
	protected void Play()
	{
		mTime = 0f;
		enabled = true;
	}

	void Update()
	{
		mTime += Time.deltaTime;
		if (mTime < delay) return;
		float factor = (duration > 0f) ? Mathf.Clamp01((mTime - delay) / duration) : 1f;
		OnUpdate(factor);
		if (factor >= 1f)
		{
			enabled = false;
			if (onFinished != null) onFinished(this);
		}
	}
}
