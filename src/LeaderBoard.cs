using UnityEngine;

// Token: 0x02000188 RID: 392
public class LeaderBoard : MonoBehaviour, IpanelDepthManager
{
	// Token: 0x06001153 RID: 4435 RVA: 0x0008FE94 File Offset: 0x0008E294
	public void Init()
	{
		// UI references must be found before InitVariables writes the localized labels.
		InitUI();
		InitVariables();
	}

	// Token: 0x06001154 RID: 4436 RVA: 0x0008FEA2 File Offset: 0x0008E2A2
	private void InitUI()
	{
		// Child lookups run only once; later Init calls reuse the cached references.
		if (!(m_trLeaderMenu == null))
		{
			return;
		}
		// Every lookup assumes the named child exists; a renamed node throws on the following
		// GetComponent or gameObject access.
		m_trLeaderMenu = transform.FindChild("LeaderBoardMenu");
		m_goLeaderBoardMenu = m_trLeaderMenu.gameObject;
		Label_LeagueRanking = CommonUtil.RecursiveFind(m_trLeaderMenu.gameObject, "Label_leagueRanking").GetComponent<UILabel>();
		Label_WarRanking = CommonUtil.RecursiveFind(m_trLeaderMenu.gameObject, "Label_WarRanking").GetComponent<UILabel>();
		Label_HonorRanking = CommonUtil.RecursiveFind(m_trLeaderMenu.gameObject, "Label_HonorRanking").GetComponent<UILabel>();
		m_goLeaguePanel = CommonUtil.RecursiveFind(gameObject, "LeaguePanel").GetComponent<LeaderBoard_League>();
		m_goLeagueAccounts = CommonUtil.RecursiveFind(gameObject, "LeagueAccounts").GetComponent<LeagueAccounts>();
		m_kLeaderBoardHonor = CommonUtil.RecursiveFind(gameObject, "HonorPanel").GetComponent<LeaderBoard_Honor>();
	}

	// Token: 0x06001155 RID: 4437 RVA: 0x0008FF30 File Offset: 0x0008E330
	private void InitVariables()
	{
		Label_LeagueRanking.text = Localization.instance.Get("LeagueRanking");
		Label_WarRanking.text = Localization.instance.Get("WarRanking");
		Label_HonorRanking.text = Localization.instance.Get("HonorRanking");
		// Opening here shows the menu and this object, so Init also acts as the screen's entry
		// point.
		OnOpen();
	}

	// Token: 0x06001156 RID: 4438 RVA: 0x0008FF83 File Offset: 0x0008E383
	public void LeagueRankingBtn_Click()
	{
		Debug.Log("LeagueRankingBtn_Click");
		// Hides the menu so the league panel is shown in its place; the league panel's OnClose
		// decides whether the menu comes back.
		SwitchPanelLeaderBoardMenu(false);
		m_goLeaguePanel.Init();
	}

	// Token: 0x06001157 RID: 4439 RVA: 0x0008FF9C File Offset: 0x0008E39C
	public void WarRankingBtn_Click()
	{
		// Only logs the player's tier and name; no war ranking panel is opened.
		Debug.Log("my tier level = " + PlayerData.instance.PVPtier);
		Debug.Log("my name is =" + PlayerData.instance.Playername);
	}

	// Token: 0x06001158 RID: 4440 RVA: 0x00090048 File Offset: 0x0008E448
	public void HonorRankingBtn_Click()
	{
		m_kLeaderBoardHonor.Init();
	}

	// Token: 0x06001159 RID: 4441 RVA: 0x00090055 File Offset: 0x0008E455
	public void SwitchPanelLeaderBoardMenu(bool _switch)
	{
		// Guards calls made before InitUI has cached the menu object.
		if (m_goLeaderBoardMenu != null)
		{
			m_goLeaderBoardMenu.SetActive(_switch);
		}
	}

	// Token: 0x0600115A RID: 4442 RVA: 0x00090072 File Offset: 0x0008E472
	public void OnOpen()
	{
		SwitchPanelLeaderBoardMenu(true);
		gameObject.SetActive(true);
	}

	// Token: 0x0600115B RID: 4443 RVA: 0x00090086 File Offset: 0x0008E486
	public void OnClose()
	{
		gameObject.SetActive(false);
	}

	// Token: 0x0600115C RID: 4444 RVA: 0x00090094 File Offset: 0x0008E494
	public void CloseOrBack_SendMessage()
	{
		// Closing hides the whole leaderboard, including any open sub-panel under it.
		OnClose();
	}

	// Token: 0x0600115D RID: 4445 RVA: 0x0009009C File Offset: 0x0008E49C
	public GameObject GetGameobject()
	{
		return gameObject;
	}

	// Token: 0x04000B40 RID: 2880
	private GameObject m_goLeaderBoardMenu;

	// Token: 0x04000B41 RID: 2881
	private LeaderBoard_League m_goLeaguePanel;

	// Token: 0x04000B42 RID: 2882
	private LeagueAccounts m_goLeagueAccounts;

	// Token: 0x04000B43 RID: 2883
	private LeaderBoard_Honor m_kLeaderBoardHonor;

	// Token: 0x04000B44 RID: 2884
	private UILabel Label_LeagueRanking;

	// Token: 0x04000B45 RID: 2885
	private UILabel Label_WarRanking;

	// Token: 0x04000B46 RID: 2886
	private UILabel Label_HonorRanking;

	// Token: 0x04000B47 RID: 2887
	private Transform m_trLeaderMenu;
}
