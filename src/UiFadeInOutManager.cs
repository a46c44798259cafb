/*
 * Fades every UIWidget under moveObject in or out. StartFadeInOut arms one fade whose direction
 * comes from the current state: a shown window fades out and a hidden one fades in. Each frame,
 * Update moves alpha_value toward its end. Once it gets there, every widget is snapped fully on or
 * off, which also disarms the fade.
 */
using UnityEngine;

public class UiFadeInOutManager : MonoBehaviour {
	
	public GameObject moveObject;
	public float fadein_time = 1.0f;
	public float fadeout_time = 1.0f;
	
	public bool StartFadeInout = false;
	public bool bshow;
	public float alpha_value = 0.0f;
	
	public bool FirstShow = false;
	
	
	public bool readytoUpdate = false;
	
	// Use this for initialization
	void Awake () {
		if(FirstShow == true)
		{
			ShowImmediate();
			readytoUpdate = true;
		}
		else
		{
			HideImmediate();
			readytoUpdate = true;
		}
	}
	
	
	void Update()
	{
		if(readytoUpdate == true)
		{
			if(StartFadeInout == true)
			{
				if(bshow == true)
					HideWindow(Time.deltaTime);
				else
					ShowWindow(Time.deltaTime);
			}	
		}
	}
	
	public void StartFadeInOut()
	{
		StartFadeInout = true;
	}
	
	void ShowWindow(float _deltatime)
	{
		if(fadein_time > 0 && alpha_value < 1)
		{
			foreach (UIWidget widget in moveObject.GetComponentsInChildren<UIWidget>())
			{
				widget.alpha = alpha_value;
				
			}
			// Alpha grows by deltaTime/fadein_time. With fadein_time 1 at 60 frames per second it
			// gains about 0.0167 a frame and finishes in roughly 60 frames. A zero or negative
			// time skips straight to ShowImmediate.
			alpha_value += _deltatime/fadein_time;
			
		}
		else
		{
			// ShowImmediate does not clear StartFadeInout, so the fade request is cleared here
			// once the fade-in completes.
			ShowImmediate();
			StartFadeInout = false;
			
		}		
	}
	
	void HideWindow( float _deltatime )
	{
		if(fadeout_time > 0 && alpha_value > 0)
		{
			foreach (UIWidget widget in moveObject.GetComponentsInChildren<UIWidget>())
			{
				widget.alpha = alpha_value;
				
			}
			alpha_value -= _deltatime/fadeout_time;
		}
		else
		{
			HideImmediate();
		}
	}
	
	public void ShowImmediate()
	{
		foreach (UIWidget widget in moveObject.GetComponentsInChildren<UIWidget>())
		{
			widget.alpha = 1.0f;
			
		}
		alpha_value = 1;
		bshow = true;
		
	}
	public void HideImmediate()
	{
		foreach (UIWidget widget in moveObject.GetComponentsInChildren<UIWidget>())
		{
			widget.alpha = 0.0f;
			
		}
		
		// Hiding clears the fade request.
		StartFadeInout = false;
		alpha_value = 0;
		bshow = false;
	}
}
