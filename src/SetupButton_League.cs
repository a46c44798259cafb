/*
 * Cycles the league start mode through three states: 0 auto, 1 manual, 2 stop. Each step updates
 * GameMain's pvpStartType at once, while PlayerData and the per-player prefs change only in
 * OnSave.
 */
using UnityEngine;

public class SetupButton_League : SetupButton
{
	bool _isAuto;
	bool _isNot;
	public int LeagueSetting_index;
	
	
	public override void Set()
	{
		_isAuto = PlayerData.instance.isAutoLeague;
		_isNot = PlayerData.instance.isSTOPLeague;
		
		// The stop flag takes priority over the auto flag, so both being true maps to index 2.
		if(_isNot)
		{
			LeagueSetting_index = 2;
		}
		else if(_isAuto)
		{
			LeagueSetting_index = 0;
		}
		else
		{
			LeagueSetting_index = 1;
		}
		Rebuild();
	}
	
	public override void Rebuild()
	{
		_title.text = Localization.instance.Get("League_Setup");
		if(LeagueSetting_index == 0)
		{
			_val.text = Localization.instance.Get("Auto_League_Setup");
		}
		else if(LeagueSetting_index == 1)
		{
			_val.text = Localization.instance.Get("Menual_League_Setup");
		}
		else if(LeagueSetting_index == 2)
		{
			_val.text = Localization.instance.Get("NOT_League_Setup");
		}
	}
	
	/// <summary>
	/// Moves left through 0→2→1→0 and recomputes both flags from the new index.
	/// </summary>
	public void OnLeft()
	{
		if(LeagueSetting_index == 0)
		{
			LeagueSetting_index = 2;
		}
		else
		{
			LeagueSetting_index--;
		}
		
		if(LeagueSetting_index == 0)
		{
			_isAuto = true;
			_isNot = false;
		}
		else if(LeagueSetting_index == 1)
		{
			_isAuto = false;
			_isNot = false;
		}
		else if(LeagueSetting_index == 2)
		{
			_isAuto = false;
			_isNot = true;			
		}
		
		// The start type changes right away, even before OnSave stores the flags.
		if(_isAuto)
		{
			GameMain.instance.pvpStartType = PvPStartType.AutoStart;
		}
		else if(_isNot)
		{
			GameMain.instance.pvpStartType = PvPStartType.STOP;
		}
		else
		{
			GameMain.instance.pvpStartType = PvPStartType.PageShow;
		}
		
		Rebuild();
	}
	
	/// <summary>
	/// Moves right through 0→1→2→0; otherwise it works the same as OnLeft.
	/// </summary>
	public void OnRight()
	{
		if(LeagueSetting_index == 2)
		{
			LeagueSetting_index = 0;
		}
		else
		{
			LeagueSetting_index++;
		}
		
		if(LeagueSetting_index == 0)
		{
			_isAuto = true;
			_isNot = false;
		}
		else if(LeagueSetting_index == 1)
		{
			_isAuto = false;
			_isNot = false;
		}
		else if(LeagueSetting_index == 2)
		{
			_isAuto = false;
			_isNot = true;			
		}
		
		if(_isAuto)
		{
			GameMain.instance.pvpStartType = PvPStartType.AutoStart;
		}
		else if(_isNot)
		{
			GameMain.instance.pvpStartType = PvPStartType.STOP;
		}
		else
		{
			GameMain.instance.pvpStartType = PvPStartType.PageShow;
		}
		
		Rebuild();
	}
	
	public override void OnSave()
	{
		PlayerData.instance.isAutoLeague = _isAuto;
		PlayerData.instance.isSTOPLeague = _isNot;
		// Each flag is stored as 1 or 0 under a key built from the player name, such as name +
		// "isAutoLeague".
		PlayerPrefs.SetInt(PlayerData.instance.Playername + "isAutoLeague", _isAuto ? 1 : 0);
		PlayerPrefs.SetInt(PlayerData.instance.Playername + "isSTOPLeague", _isNot ? 1 : 0);		
	}
}
