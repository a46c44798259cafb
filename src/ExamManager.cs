/*
 * Per-unit exam countdowns keyed by a unit static index, each starting at 60 seconds or at a
 * loaded value and stopping at 0. In their last second, timers tick only while the current scene
 * ID is 0, and the tier exam cheat zeroes them at once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExamTimer
{
	public float _seconds = 0;
	public int _Unitstaticidx = -1;
	
	public ExamTimer(int _staticidx)
	{
		_Unitstaticidx = _staticidx;
	}
	
	public void Set_Seconds(float seconds)
	{
		_seconds = seconds;
	}
}

public class ExamManager
{	
	public List<ExamTimer> _ExamTimers = new List<ExamTimer>();
	
	public ExamManager()
	{
		
	}
	public void Init()
	{
		_ExamTimers.Clear();
	}
	public void OnUpdate(float deltaTime)
	{		
		foreach(var _timer in _ExamTimers)
		{
			if(_timer._seconds <= 1)
			{
				if(SceneChangeManager.instance == null || (int)SceneChangeManager.instance.CurrentSceneID != 0)
				{					
					continue;
				}
			}
			
			if(GameMain.instance.bTierExamCheat == true)
			{
				_timer._seconds = 0;
			}
			if(_timer._seconds > 0)
			{
				_timer._seconds -= deltaTime;
				if(_timer._seconds <= 0)
				{
					_timer._seconds = 0;
				}
			}
		}		
	}
	
	/// <summary>
	/// There is no duplicate check: a second timer for the same index is added, and Remove and Get
	/// act on the first match.
	/// </summary>
	public void AddExamTimer(int _staticidx)
	{
		ExamTimer _timer = new ExamTimer(_staticidx);
		_timer.Set_Seconds(60f);
		_ExamTimers.Add(_timer);
	}
	public void Add_LoadExamTimer(int _staticidx, float _seconds)
	{
		ExamTimer _timer = new ExamTimer(_staticidx);
		_timer.Set_Seconds(_seconds);
		_ExamTimers.Add(_timer);
	}
	
	public void RemoveExamTimer(int _staticidx)
	{
		int _idx = -1;
		for(int i = 0 ; i < _ExamTimers.Count ; i++)
		{
			if(_ExamTimers[i]._Unitstaticidx == _staticidx)
			{
				_idx = i;
				break;
			}
		}
		if(_idx > -1)
		{
			_ExamTimers.RemoveAt(_idx);
		}
	}
	
	public float GetExamTimer_Seconds(int _staticidx)
	{
		for(int i = 0 ; i < _ExamTimers.Count ; i++)
		{
			if(_ExamTimers[i]._Unitstaticidx == _staticidx)
			{
				return _ExamTimers[i]._seconds;
			}
		}
		// -1 means no timer exists for the index, which differs from 0, a finished timer.
		return -1;
	}
	
	
	
	
}
