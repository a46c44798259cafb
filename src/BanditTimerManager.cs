/*
 * Countdown that raises BanditTimerEvent once, when Seconds drops below zero, ticking only after
 * the bandit tutorial and while no outbreak is active; in its last 10 seconds it pauses unless the
 * current scene ID is 0.
 */
using UnityEngine;

public class BanditTimerManager
{
	public delegate void Callback_BanditTimerEvent();
	
	public float Seconds = 0f;
	public DungeonID _WhereBandit = DungeonID.Start;
	[System.NonSerialized]
	public Callback_BanditTimerEvent BanditTimerEvent = null;
	
	public BanditTimerManager()
	{
		
	}
	
	public void Init()
	{
		ClearCallbacks();
	}
	
	public void ClearCallbacks()
	{
		BanditTimerEvent = null;
	}
	
	public void OnUpdate(float deltaTime)
	{		
		if(Seconds <= 10)
		{
			if(SceneChangeManager.instance == null || (int)SceneChangeManager.instance.CurrentSceneID != 0)
			{	
				return;
			}
		}
		
		if(Seconds > 0 && PlayerData.instance.BanditTutorialDone == true && PlayerData.instance.BanditOutbreak == false)
		{
			Seconds -= deltaTime;
			if(Seconds < 0)
			{
				Seconds = 0;
				BanditTimerEvent();
			}			
		}
		
		
	}	
}
