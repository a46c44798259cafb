/*
 * Counts Seconds up to a 21600-second (6-hour) cap while the tax display is on and the tax
 * tutorial is done. Only values between 0 and 21600 advance, so 0 stays idle until Seconds is set,
 * and negatives reset to 0.
 */
using UnityEngine;

public class CollectTaxTimeManager
{
	private float _seconds = 0f;
	
	
	public CollectTaxTimeManager()
	{
		
	}	
	public void Init()
	{
	}
	
	
	public void OnUpdate(float deltaTime)
	{		
		if(PlayerData.instance.CollectTaxDisplay == true)
		{
			if(_seconds > 0 && _seconds < 21600)
			{
				if(PlayerData.instance.TaxTutorialDone == true)
				{
					_seconds += deltaTime;	
					if(_seconds >= 21600)
					{
						_seconds = 21600;
					}
				}				
			}
			else if(_seconds < 0)
			{
				_seconds = 0;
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
