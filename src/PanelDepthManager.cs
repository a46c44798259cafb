/*
 * Handles the Escape key for the UI. Once the sub UI appears, it gathers every panel carrying an
 * IpanelDepthManager component into an ordered list. On Escape, the first active panel in that
 * list is closed or sent back. If none qualifies, battle, tutorial and loading checks run in the
 * main UI, and otherwise the exit popup is toggled.
 */
using UnityEngine;
using System.Collections.Generic;


public class PanelDepthManager : Singleton<PanelDepthManager>
{
	/// <summary>
	/// Panels checked on Escape in the order added, so list order sets which open panel closes
	/// first.
	/// </summary>
	List<IpanelDepthManager> m_goList;
	/// <summary>
	/// Starts as the Exit child of this object and is replaced by the sub UI's ExitPopup once the
	/// main UI is found.
	/// </summary>
	ExitConfirm m_goExitPopup;
	/// <summary>
	/// Set once the main UI is wired up, so the lookup block below runs a single time.
	/// </summary>
	bool m_isMain;
	
	GameObject m_goSubUI;
	Transform m_trBattleUI;
	Transform m_trTutorial;
	
	void Start()
	{
		m_goList = new List<IpanelDepthManager>();
		m_goExitPopup = transform.FindChild("Exit").GetComponent<ExitConfirm>();
	}
	
	void Update()
	{
		// Polls every frame until the sub UI exists; GameObject.Find returns null before that,
		// which the bool check reads as false.
		if(GameObject.Find("04 - SubUI") && m_isMain == false)
		{
			m_isMain = true;
			m_goSubUI = GameObject.Find("04 - SubUI");
			m_trTutorial = m_goSubUI.transform.FindChild("14 - Tutorial");
			m_trBattleUI = GameObject.Find("BattleUI").transform.FindChild("Camera");
			
			// The startup Exit popup is hidden in favour of the one under the sub UI.
			transform.FindChild("Exit").gameObject.SetActive(false);
			m_goExitPopup = m_goSubUI.transform.FindChild("ExitPopup").GetComponent<ExitConfirm>();
			
			// Only direct children of the sub UI are scanned, and those without the component are
			// skipped.
			foreach(Transform tr in m_goSubUI.transform)
			{
                GameObject _goUI = tr.gameObject;
				IpanelDepthManager pm = _goUI.GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
				if(pm != null)
				{
					m_goList.Add(pm);
				}
			}
			
			// These fixed panels are added unchecked. Each must carry the component, because the
			// Escape loop calls GetGameobject on every entry.
			IpanelDepthManager pmMyRoom = GameObject.Find("Knight Root").GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(pmMyRoom);
			
			GameObject InGameRoot = GameObject.Find("InGame Root");
			
			IpanelDepthManager pmChat = InGameRoot.transform.FindChild("ChatSystem").GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(pmChat);
			
			GameObject goBattleProtoUI = InGameRoot.transform.FindChild("BattleProto03").FindChild("BattleUI").FindChild("Camera").FindChild("Anchor").gameObject;
			
			IpanelDepthManager winPage = goBattleProtoUI.transform.FindChild("WinPage").GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(winPage);
			
			IpanelDepthManager losePage = goBattleProtoUI.transform.FindChild("LosePage").GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(losePage);
			
			IpanelDepthManager invitePage = goBattleProtoUI.transform.FindChild("InvitePage").GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(invitePage);
			
			IpanelDepthManager leagueLosePage = goBattleProtoUI.transform.FindChild("LeagueLosePage").GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(leagueLosePage);
			
			IpanelDepthManager GooglePlay = GameObject.Find("01 - Menu").transform.FindChild("top_Manager").FindChild("GooglePlay").
                                                            GetComponent(typeof(IpanelDepthManager)) as IpanelDepthManager;
			m_goList.Add(GooglePlay);
		}
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			bool bDong = false;
			// Until the main UI is found the list is empty, so Escape goes straight to the exit
			// popup.
			foreach(IpanelDepthManager pm in m_goList)
			{
				GameObject _go = pm.GetGameobject();
				
				if(_go.activeSelf)
				{
					// The room panel only counts when its UI child is shown, and chat only in its
					// large window.
					if(_go.name == "Knight Root")
					{
						GameObject UIRoot = _go.transform.FindChild("UI").gameObject;
						if(UIRoot.activeSelf == false)
						{
							continue;
						}
					}
					
					if(_go.name == "ChatSystem")
					{
						if(_go.GetComponent<ChatSystem>().IsLargeWindow == false)
						{
							continue;
						}
					}
					
					// 튜토리얼이 걸려있을 때는 뒤로가기를 금지 시킨다. 강제로 뒤로가기를 하면서 튜토 조건을 만족해서 튜토가 끝나버린다.
					if(m_trTutorial.FindChild("left").gameObject.activeSelf || m_trTutorial.FindChild("empty").gameObject.activeSelf
						|| m_trTutorial.FindChild("right").gameObject.activeSelf) {
						return;
					}
					
					// Only one panel is closed per key press.
					pm.CloseOrBack_SendMessage();
					bDong = true;
					break;
				}
			}
			
			// With no panel closed, an active battle UI takes the key. A visible taunt message is
			// skipped; otherwise the pause page closes if open or pause opens. Either way nothing
			// further runs.
			if(bDong == false)
			{
				// 전투 중에는 뒤로가기를 금지시킨다
				if(m_isMain) {
					if(m_trBattleUI.gameObject.activeSelf) {
						if(m_trBattleUI.FindChild("Anchor").FindChild("Panel").FindChild("TauntDesc").FindChild("Message").gameObject.activeSelf)	{
							m_trBattleUI.FindChild("Anchor").FindChild("Panel").FindChild("TauntDesc").GetComponent<BossTauntDesc>().SkipTaunt();
							return;
						}
						if(m_trBattleUI.FindChild("Anchor").FindChild("PausePage").gameObject.activeSelf) {
							m_trBattleUI.FindChild("Anchor").FindChild("PausePage").GetComponent<PausePage>().OnClose();
                        }
                        else {
							m_trBattleUI.FindChild("Anchor").FindChild("Pause").GetComponent<GamePause_Event>().OnPause();
                        }
						return;
					}
					// Tutorial prompts and the three loading screens also swallow the key here.
					if(m_trTutorial.FindChild("left").gameObject.activeSelf || m_trTutorial.FindChild("empty").gameObject.activeSelf
						|| m_trTutorial.FindChild("right").gameObject.activeSelf) {
						return;
					}
					if(GameObject.Find("InGame Root").transform.FindChild("LoadingforBattleEnd").gameObject.activeSelf
						|| GameObject.Find("InGame Root").transform.FindChild("LoadingforLeague").gameObject.activeSelf
						|| GameObject.Find("InGame Root").transform.FindChild("LoadingforStageBattle").gameObject.activeSelf) {
						return;
					}
				}
				
				// An open exit popup gets NO and a closed one gets Init.
				if(m_goExitPopup.gameObject.activeSelf)
				{
					m_goExitPopup.NO();
				}				
				else
				{
					m_goExitPopup.Init();
				}
			}
		}
	}
}
