/*
 * Shows the battle difficulty. Unlike the other rows, OnClick changes PlayerData directly, so Set
 * re-derives the three display flags from it. OnSave saves the options and then points the stage
 * and dungeon tables at the set for the chosen difficulty.
 */
using UnityEngine;

public class SetupButton_battleDifficulty : SetupButton
{
	bool _isEasyMode;
	bool _isNormalMode;
	bool _isHardMode;
	
	
	public  void Set()
	{
		// Any difficulty other than normal or hard is shown as easy.
		if(PlayerData.instance.battleDifficulty == Difficulty.normal)
		{
			_isEasyMode = false;
			_isNormalMode = true;
			_isHardMode = false;
		}
		else if(PlayerData.instance.battleDifficulty == Difficulty.hard)
		{
			_isEasyMode = false;
			_isNormalMode = false;
			_isHardMode = true;
		}
		else
		{
			_isEasyMode = true;
			_isNormalMode = false;
			_isHardMode = false;
		}
		
		Rebuild();
	}
	
	public override void Rebuild()
	{
		_title.text = Localization.instance.Get("difficulty_Setup");
		
		if(_isHardMode)
		{
			_val.text = Localization.instance.Get("hardLevel_Setup");
		}
		else if(_isNormalMode)
		{
			_val.text = Localization.instance.Get("normalLevel_Setup");
		}
		else
		{
			_val.text = Localization.instance.Get("easyLevel_Setup");
		}
	}
	
	/// <summary>
	/// Cycles easy→normal→hard→easy on PlayerData itself, so the change is live before OnSave.
	/// </summary>
	public override void OnClick()
	{
		if(PlayerData.instance.battleDifficulty == Difficulty.hard)
		{
			PlayerData.instance.battleDifficulty = Difficulty.easy;
		}
		else if(PlayerData.instance.battleDifficulty == Difficulty.normal)
		{
			PlayerData.instance.battleDifficulty = Difficulty.hard;
		}
		else if(PlayerData.instance.battleDifficulty == Difficulty.easy)
		{
			PlayerData.instance.battleDifficulty = Difficulty.normal;
		}
		
		Set();	
	}
	
	/// <summary>
	/// Save_Option runs first, then stageDB and dungeonDB are swapped together so both follow the
	/// same difficulty.
	/// </summary>
	public override void OnSave()
	{
		PlayerData.instance.Save_Option();
		if(PlayerData.instance.battleDifficulty == Difficulty.normal)
		{
			PlayerData.instance.stageDB = PlayerData.instance.stageDB_hard;
			PlayerData.instance.dungeonDB = PlayerData.instance.dungeonDB_hard;
		}
		else if(PlayerData.instance.battleDifficulty == Difficulty.hard)
		{
			PlayerData.instance.stageDB = PlayerData.instance.stageDB_hell;
			PlayerData.instance.dungeonDB = PlayerData.instance.dungeonDB_hell;	
		}
		else
		{
			PlayerData.instance.stageDB = PlayerData.instance.stageDB_normal;
			PlayerData.instance.dungeonDB = PlayerData.instance.dungeonDB_normal;
		}

	}
	
}
