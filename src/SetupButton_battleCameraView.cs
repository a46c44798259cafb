/*
 * Toggles between the isometric and side battle camera. The value is loaded in Set and written in
 * OnSave.
 */
using UnityEngine;

public class SetupButton_battleCameraView : SetupButton
{
	bool _isiso;
	
	
	public override void Set()
	{
		_isiso = PlayerData.instance.ingame_camera_iso_view;
		
		Rebuild();
	}
	
	public override void Rebuild()
	{
		_title.text = Localization.instance.Get("IngameCameraView_Setup");
		if(_isiso)
		{
			_val.text = Localization.instance.Get("isoView_Setup");
		}
		else
		{
			_val.text = Localization.instance.Get("sideView_Setup");
		}
	}
	
	public void OnLeft()
	{
		_isiso = !_isiso;
		Rebuild();
	}
	
	public void OnRight()
	{
		_isiso = !_isiso;
		Rebuild();
	}
	
	public override void OnSave()
	{
		// Stored under the player name + "ingame_camera_iso_view" as 1 or 0.
		PlayerData.instance.ingame_camera_iso_view = _isiso;PlayerPrefs.SetInt(PlayerData.instance.Playername + "ingame_camera_iso_view", _isiso ? 1 : 0);
	}

}
