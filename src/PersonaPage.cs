/*
 * Turns PlayerData's Personainfomode flag on when the page opens and off when it closes. The back
 * action and GetGameobject come from IpanelDepthManager.
 */
using UnityEngine;

public class PersonaPage : MonoBehaviour, IpanelDepthManager {

	public void OnOpen()
	{
		PlayerData.instance.Personainfomode = true; // 페르소나 인포
	}
	
	public void OnClose()
	{
		PlayerData.instance.Personainfomode = false; // 페르소나 인포
		gameObject.SetActiveRecursively(false);
	}

	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
}
