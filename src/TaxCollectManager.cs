/*
 * Shows and collects a periodic gold tax in the main screen. Update calls SetDesc every frame.
 * SetDesc hides everything until the tax tutorial is done; while shown, it turns the shared
 * timer's elapsed seconds into a countdown from six hours. At zero it switches to the collect
 * state and may start the tax tutorial. CollectTax adds the stored tax gold, saves it locally or
 * over the network, and restarts the timer through ReSet_CollectTax_CollectTaxTime.
 */
using UnityEngine;

public class TaxCollectManager : MonoBehaviour 
{
	private static TaxCollectManager Instance = null;
    public static TaxCollectManager instance { get { return Instance; } }
	
    public void Awake()
    {
        // The first instance to wake becomes the static one; later instances leave it as is.
        if (Instance == null)
        {
            Instance = this;
        }
    }
	
	public StageManager stageMan;
	public GameObject Active;
    public GameObject NoActive;
	public UILabel taxgold_value;
	public UILabel taxgold_time;
	
	private int Seconds;
	private int Hour;
	private int Min;
	private int Sec;
	
	/// <summary>
	/// Set while SetDesc converts the timer, and cleared again by Rebuild or the reset, so the
	/// conversion runs on each pass.
	/// </summary>
	bool ConvertSeconds = false;
	bool ShowTaxTutorial = false;
	
	bool bshow= true;
	
	/// <summary>
	/// The timer restarts at one frame's delta rather than zero, because SetDesc treats a zero
	/// timer as not started and would reset it again. The tax amount is then recomputed from the
	/// stage manager, and the time is saved locally or over the network.
	/// </summary>
	public void ReSet_CollectTax_CollectTaxTime()
	{
		GameMain.instance._collectTaxTimeMan.Seconds = 0f;
        GameMain.instance._collectTaxTimeMan.Seconds += Time.deltaTime;
        PlayerData.instance.collect_tax_gold = stageMan.CheckCollectTax(); 

        if (!GameMain.instance.bNetworkPlayerData)
            PlayerData.instance.TaxCollectTime_Save();
        else
        {
            PlayerData.instance.TaxCollectTime_Save_NET();
        }

		
		ConvertSeconds = false;
	}

    public void OnHide()
    {
        bshow = false;
    }
    public void OnShow()
    {
        bshow = true;
    }
    private void Update()
    {
            SetDesc();
    }
	public void SetDesc()
	{
		if(!PlayerData.instance.TaxTutorialDone)
		{
			NoActive.SetActiveRecursively(false);
		}else if(bshow)
		{
			NoActive.SetActiveRecursively(true);
		
			if(ConvertSeconds == false)
			{
				ConvertSeconds = true;
				
				if(GameMain.instance._collectTaxTimeMan.Seconds > 0 && PlayerData.instance.CollectTaxDisplay)
				{
					// The countdown is 21600 s (six hours) minus the elapsed time. For example,
					// 3725 s elapsed leaves 17875 s, which splits into 4 h, 57 min and 55 s.
					Seconds = (int)((60.0f * 60.0f * 6.0f) - (GameMain.instance._collectTaxTimeMan.Seconds));
				
					Hour = Seconds / 3600;
					Min = (Seconds-Hour*3600)/60;
					Sec = Seconds - (Hour*3600) - (Min*60);
					
					if(Seconds == 0)
					{
						Active.SetActiveRecursively(true);
						NoActive.SetActiveRecursively(false);
						
						// The tax tutorial starts only when no listed mode or popup flag in
						// PlayerData is on, tutorials are enabled, it has not been started by this
						// component yet, and its progress index is below 2.
						if (!PlayerData.instance.stackitem_showing
							&& !PlayerData.instance.stackunit_showing
							&& !PlayerData.instance.partyActMode
							&& !PlayerData.instance.partyEditorMode
							&& !PlayerData.instance.partyDismissMode
							&& !PlayerData.instance.stageinfoMode
							&& !PlayerData.instance.itemEditMode
							&& !PlayerData.instance.machinemode
							&& !PlayerData.instance.unitsearchmode
							&& !PlayerData.instance.workdonemode
							&& !PlayerData.instance.tutorialmode
							&& !PlayerData.instance.exammode
							&& !PlayerData.instance.DayChancemode
							&& !PlayerData.instance.itemRemoveMode
							&& !PlayerData.instance.CareerChoicemode
							&& !PlayerData.instance.levelupUnitmode
							&& !PlayerData.instance.TutorialRewordmode
							&& !PlayerData.instance.unitsearchplacemode
							&& !PlayerData.instance.RandomSlotmode
							&& !PlayerData.instance.FinancialTroublemode
							&& !PlayerData.instance.Personainfomode
							&& !PlayerData.instance.Reportmode
							&& !PlayerData.instance.PartyNameChange
							&& !PlayerData.instance.Storemode
							&& !PlayerData.instance.Achivementmode
							&& !PlayerData.instance.GuardianManagermode
							&& !PlayerData.instance.LeagueInfomode
							&& !PlayerData.instance.Cutain_Close
							&& !PlayerData.instance.FriendManagermode
							&& !PlayerData.instance.RankManagermode
							&& !PlayerData.instance.LeagueDefineInfomode
							&& !PlayerData.instance.LeagueTierUpConfirmmode
							&& !PlayerData.instance.ServerGiftmode
							&& !PlayerData.instance.DailyRewardmode
							&& !PlayerData.instance.Setupmode
                            && !PlayerData.instance.InvasionListmode
                            && !PlayerData.instance.PVPListmode
							&& !ShowTaxTutorial
							&& PlayerData.instance.tutorial_Enable
							&& PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_87] < 2)
						{
							ShowTaxTutorial = true;
							PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_87] = 0;//show again
							
							TutorialManager.instance.gameObject.SetActiveRecursively(true);
							TutorialManager.instance.Set(TutorialType.Event_87,0);
						}
					}else
					{
						// While counting down, the tax amount is refreshed from the stage manager
						// on each pass so the label shows the latest value.
						PlayerData.instance.collect_tax_gold = stageMan.CheckCollectTax(); 
						
						Active.SetActiveRecursively(false);
						NoActive.SetActiveRecursively(true);
					}
				
					Rebuild();
				}else if (PlayerData.instance.TaxTutorialDone && PlayerData.instance.CollectTaxDisplay)
				{	
					// A zero timer with the tutorial done and the display on means the timer has
					// not started, so it starts here.
					ReSet_CollectTax_CollectTaxTime();					
				}else
				{
					Active.SetActiveRecursively(false);
					NoActive.SetActiveRecursively(false);
					ConvertSeconds = false;
				}
			}
		}else
		{
			Active.SetActiveRecursively(false);
			NoActive.SetActiveRecursively(false);
		}
	}
	public void Rebuild()
	{
		taxgold_value.text = "+" + PlayerData.instance.collect_tax_gold.ToString();
		// Each part is padded to two digits, for example 04:57:55.
		taxgold_time.text = string.Format("{0:00}:{1:00}:{2:00}",Hour,Min,Sec);
		
		ConvertSeconds = false;
	}
	
	public void CollectTax()
	{
		// The first collection during the tutorial (index 0) moves the tutorial to step 1 and
		// grants 1 cash on top of the gold, saved the same local-or-network way.
		if(PlayerData.instance.tutorial_Enable && PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_87] == 0)
		{
			PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_87] = 1;
			TutorialManager.instance.gameObject.SetActiveRecursively(true);
			TutorialManager.instance.Set(TutorialType.Event_87,1);
			
			RewardWindow.instance.Set(RewardType.FirstTaxCollect,Localization.instance.Get("tutorial_firstTaxCollection"),Buytype.CashItem,1);
			PlayerData.instance.cash ++;
			
        	if (GameMain.instance.bNetworkPlayerData)
            	PlayerData.instance.Save_Cash_NET(ERubySource.RS_TAX_PLUS, 1);
			else
            	PlayerData.instance.Cash_Save();
			
			CashManager.instance.Rebuild();
		}
		
		// The gold is added before the reset, because the reset overwrites collect_tax_gold with a
		// fresh value from the stage manager.
		PlayerData.instance.gold += PlayerData.instance.collect_tax_gold;
		
        if (GameMain.instance.bNetworkPlayerData)
            PlayerData.instance.Save_Gold_NET(EGoldSource.GS_TAX_PLUS, PlayerData.instance.collect_tax_gold);
        else
		    PlayerData.instance.Gold_Save();
		
		GoldManager.instance.Rebuild();
		
		ReSet_CollectTax_CollectTaxTime();
	}
}
