/*
 * Shows a server status text on a UILabel and, each frame, switches its object on and resizes it
 * to suit the current scene.
 */
using UnityEngine;

public class WebServerMessage : MonoBehaviour
{
	public UILabel message_label;
	
	private void Awake()
	{

	}
	
	void Start ()
	{
		// Start clears the label, so text passed to SetMessage before Start runs is overwritten.
		message_label.text = string.Empty;
	}

	public void Update()
	{
		if( GameMain.instance != null )
		{
			if( SceneChangeManager.instance != null)
			{
				// In the three loading scenes nothing happens; this method only switches the
				// object on, never off, so it keeps its earlier state there.
				if( SceneChangeManager.instance.CurrentSceneID != SceneID.LoadingforPvPBattle &&
					SceneChangeManager.instance.CurrentSceneID != SceneID.LoadingforLocalBattle &&
				    SceneChangeManager.instance.CurrentSceneID != SceneID.LoadingBattleEnd           )
				{
					this.gameObject.SetActiveRecursively(true);
					if( SceneChangeManager.instance.CurrentSceneID == SceneID.Clan )
					{
						transform.localScale = new Vector3(0.64f,0.64f,0.64f);
					}
					if( SceneChangeManager.instance.CurrentSceneID == SceneID.BattleScene )
					{
						transform.localScale = new Vector3(0.06f,0.06f,0.06f);
					}
				}
			}
			else
			{
				// Without a SceneChangeManager, the scene is judged by the loaded level name:
				// Title also moves the object, and any level but Loading only rescales it.
				if( Application.loadedLevelName == "Title")
				{
					this.gameObject.SetActiveRecursively(true);
					transform.localPosition = new Vector3(1.75f,0,-1f);
					transform.localScale = new Vector3(0.095f,0.095f, 0.095f);
				}
				else if( Application.loadedLevelName != "Loading" )
				{
					this.gameObject.SetActiveRecursively(true);
					transform.localScale = new Vector3(0.095f, 0.095f, 0.095f);
				}
			}
		}
	}
	
	public void SetMessage(string _message)
	{
		message_label.text = _message;
	}
}
