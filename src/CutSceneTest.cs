/*
 * Opens the cutscene manager at start and then sets the opening cutscene; all three branches,
 * whatever PlayerData holds, pass CutsceneType.Opening.
 */
using UnityEngine;

public class CutSceneTest : MonoBehaviour {

	public CutsceneManager CutsceneMan;

	// Use this for initialization
	void Start () {
		CutsceneMan.OnOpen();
		if (PlayerData.instance != null)
		{
			if (PlayerData.instance.isHaveseenOpening == false)
			{
				CutsceneMan.OnSet(CutsceneType.Opening);
			}
			else
			{
				CutsceneMan.OnSet(CutsceneType.Opening);
			}
		}else
		{
			CutsceneMan.OnSet(CutsceneType.Opening);
		}
	}
	
}
