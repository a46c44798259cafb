using UnityEngine;

public class PausePage : MonoBehaviour
{
	public BattleMain battleMain;

	public void OnResume()
	{
		OnClose();
	}
	
	/// <summary>
	/// OnGiveUP runs first, then OnClose still calls OnResume on the battle.
	/// </summary>
	public void OnGiveUp()
	{
		battleMain.OnGiveUP();
		OnClose();
	}

	public void OnClose()
	{
		battleMain.OnResume();
		gameObject.SetActiveRecursively(false);
	}
}
