/*
 * Day clock that counts Seconds up once the tax tutorial is done. From 300 onward it shows
 * DaytimerManager's active button and raises DayTimerEvent on every update, since nothing here
 * resets Seconds; below 300 it hides the button. Init starts a zero clock at 300 through
 * GameMain's instance.
 */
using UnityEngine;

public class DayTimeManager
{		
	public delegate void Callback_DayTimerEvent();
	private float _seconds = 0f;
	
	public Callback_DayTimerEvent DayTimerEvent = null;
	
	public DayTimeManager()
	{
		
	}
	public void Init()
	{
		if(_seconds == 0)
		{
			GameMain.instance._daytimeMan.Seconds = 300;
		}
	}
	
	
	public void ClearCallbacks()
	{
		DayTimerEvent = null;
	}
	
	public void OnUpdate( float deltaTime )
	{
		if(Seconds >= 0 && PlayerData.instance.TaxTutorialDone == true)
		{
			Seconds += deltaTime;
			if(Seconds >= 300)
			{
				Singleton<DaytimerManager>.Instance.m_goActiveButton.SetActive(true);
				DayTimerEvent();
			}
			else
			{
				Singleton<DaytimerManager>.Instance.m_goActiveButton.SetActive(false);
			}
		}
	}
	
	public float Seconds
	{
		get
		{
			return _seconds;
		}
		set
		{
			_seconds = value;
		}
	}
}
