/*
 * Toggles double battle speed. The value is loaded from PlayerData in Set and written to
 * PlayerData and prefs in OnSave.
 */
using UnityEngine;

public class SetupButton_battleSpeed : SetupButton
{
	bool _isfaster;
	
	
	public override void Set()
	{
		_isfaster = PlayerData.instance.x2Fast;
		Rebuild();
	}
	
	public override void Rebuild()
	{	
		_title.text = Localization.instance.Get("IngameSpeed_Setup");
		if(_isfaster)
		{
			_val.text = Localization.instance.Get("x2_Setup");
		}
		else
		{
			_val.text = Localization.instance.Get("x1_Setup");
		}
	}
	
	public void OnLeft()
	{
		_isfaster = !_isfaster;
		Rebuild();
	}
	
	public void OnRight()
	{
		_isfaster = !_isfaster;
		Rebuild();
	}
	
	public override void OnSave()
	{
		PlayerData.instance.x2Fast = _isfaster;
		// Stored under the player name + "x2Fast" as 1 or 0.
		PlayerPrefs.SetInt(PlayerData.instance.Playername + "x2Fast", _isfaster ? 1 : 0);
	}
}
