/*
 * Top-level leaderboard screen that holds a menu of three ranking buttons and opens the league or
 * honor sub-panels. Init must run before the buttons are used. InitUI looks up the menu labels and
 * child panels once, and InitVariables fills the labels with localized text and shows the screen.
 * The league button hides the menu while its panel is open, and that panel later reopens or closes
 * this screen through OnOpen and OnClose.
 */
using UnityEngine;

public class LeaderBoard : MonoBehaviour, IpanelDepthManager
{
	public void Init()
	{
		InitUI();
		InitVariables();
	}

	private void InitUI()
	{
		// References are found only on the first Init; later calls reuse them.
		if (!(m_trLeaderMenu == null))
		{
			return;
		}
		m_trLeaderMenu = transform.FindChild("LeaderBoardMenu");
		m_goLeaderBoardMenu = m_trLeaderMenu.gameObject;
		Label_LeagueRanking = CommonUtil.RecursiveFind(m_trLeaderMenu.gameObject, "Label_leagueRanking").GetComponent<UILabel>();
		Label_WarRanking = CommonUtil.RecursiveFind(m_trLeaderMenu.gameObject, "Label_WarRanking").GetComponent<UILabel>();
		Label_HonorRanking = CommonUtil.RecursiveFind(m_trLeaderMenu.gameObject, "Label_HonorRanking").GetComponent<UILabel>();
		// The panels are searched under the whole screen, not just the menu transform.
		m_goLeaguePanel = CommonUtil.RecursiveFind(gameObject, "LeaguePanel").GetComponent<LeaderBoard_League>();
		m_goLeagueAccounts = CommonUtil.RecursiveFind(gameObject, "LeagueAccounts").GetComponent<LeagueAccounts>();
		m_kLeaderBoardHonor = CommonUtil.RecursiveFind(gameObject, "HonorPanel").GetComponent<LeaderBoard_Honor>();
	}

	private void InitVariables()
	{
		Label_LeagueRanking.text = Localization.instance.Get("LeagueRanking");
		Label_WarRanking.text = Localization.instance.Get("WarRanking");
		Label_HonorRanking.text = Localization.instance.Get("HonorRanking");
		OnOpen();
	}

	public void LeagueRankingBtn_Click()
	{
		Debug.Log("LeagueRankingBtn_Click");
		// Hides the menu so that only the league panel shows; LeaderBoard_League.OnClose brings it
		// back through OnOpen.
		SwitchPanelLeaderBoardMenu(false);
		m_goLeaguePanel.Init();
	}

	public void WarRankingBtn_Click()
	{
		// This button only logs the player's tier and name.
		Debug.Log("my tier level = " + PlayerData.instance.PVPtier);
		Debug.Log("my name is =" + PlayerData.instance.Playername);
	}

	public void HonorRankingBtn_Click()
	{
		// The honor panel opens without hiding the menu.
		m_kLeaderBoardHonor.Init();
	}

	public void SwitchPanelLeaderBoardMenu(bool _switch)
	{
		if (m_goLeaderBoardMenu != null)
		{
			m_goLeaderBoardMenu.SetActive(_switch);
		}
	}

	public void OnOpen()
	{
		// The menu is reactivated along with the screen, so returning from the league panel
		// restores the buttons.
		SwitchPanelLeaderBoardMenu(true);
		gameObject.SetActive(true);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

	public GameObject GetGameobject()
	{
		return gameObject;
	}

	private GameObject m_goLeaderBoardMenu;

	private LeaderBoard_League m_goLeaguePanel;

	private LeagueAccounts m_goLeagueAccounts;

	private LeaderBoard_Honor m_kLeaderBoardHonor;

	private UILabel Label_LeagueRanking;

	private UILabel Label_WarRanking;

	private UILabel Label_HonorRanking;

	private Transform m_trLeaderMenu;
}
