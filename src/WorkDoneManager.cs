/*
 * Shows the result panel when a party's work finishes and applies the result to the party's units.
 * Set is the entry point: it gathers the party's units from PlayerData by whole index, averages
 * their stats, adds a guardian bonus, then branches on State to the explore, study or training
 * view. Those views write gains back into the shared CharactorUI objects, save, and raise an
 * achievement counter, while units that gained a level collect in LevelupUnitUI. OnClose later
 * uses that list to open the level-up page or start a tutorial, then clears workdonemode and hides
 * the panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorkDoneManager : MonoBehaviour , IpanelDepthManager
{
    /// <summary>
    /// Party slot of the result on show; OnOpen resets it to -1, and Set stores the index it then
    /// uses to read PartyslotGuardian and remove the party's work-done notice, so it must be a
    /// valid slot by then.
    /// </summary>
    public int partyindex = -1;
    
    public LevelupUnit levelUpUnitPage;

    public GameObject Explorer;
    public GameObject Study;
    public GameObject Training;
    /// <summary>
    /// Whole indexes of the party's units as passed to Set; each is matched against
    /// CharactorUI.WholeIdx.
    /// </summary>
    public List<int> WholindexList = new List<int>();
    

    /// <summary>
    /// Work tier; values 1 to 5 pick the reward-box tier in Set_Explorer and the XP base in
    /// Set_Training, and any other value gives no rwbm.Set call and zero XP.
    /// </summary>
    public int Worklevel;
    /// <summary>
    /// unitUI holds the party's units for the current result; LevelupUnitUI holds only those whose
    /// level rose in Set_Training, for OnClose to hand to the level-up page.
    /// </summary>
    public List<CharactorUI> unitUI = new List<CharactorUI>();
    public List<CharactorUI> LevelupUnitUI = new List<CharactorUI>();

    public PartyState State;
    /// <summary>
    /// Scales every reward: the base box count, the study bonus and training XP are all multiplied
    /// by it, so 0 leaves only the chance-card box.
    /// </summary>
    public float cool_ratio = 0f;

    /// <summary>
    /// Party averages filled by Set. The level average uses integer division, and each stat is cast
    /// to int before summing, so fractional stats lose their fraction.
    /// </summary>
    int AVG_Level;
    float AVG_Diligence;
    float AVG_Intelligence;
    float AVG_Physical;
    public float AVG_Courage;

    public AudioClip AdventureResult_Sound;
    public AudioClip StudyResult_Sound;
    public AudioClip TrainingResult_Sound;

    /// <summary>
    /// Resets to an idle panel with all three result views hidden; Set fills it in later.
    /// </summary>
    public void OnOpen()
    {
        partyindex = -1;
        State = PartyState.Wait;
        cool_ratio = 0f;
        Explorer.SetActiveRecursively(false);
        Study.SetActiveRecursively(false);
        Training.SetActiveRecursively(false);
        PlayerData.instance.workdonemode = true;
    }

    /// <summary>
    /// Opens the explore view in its upgrade-treasure layout, with illustration and DayChance
    /// hidden.
    /// </summary>
    public void OnExploreOpen()
    {
        Explorer.SetActiveRecursively( true);
        Study.SetActiveRecursively( false);
        Training.SetActiveRecursively( false);
        SetUpgradeTreasureBox(true);
        PlayerData.instance.workdonemode = true;
    }

    /// <summary>
    /// true hides the illustration and DayChance and shows the upgrade-treasure message with a
    /// blank title; false shows both and puts the explore work-done message and title in place.
    /// </summary>
    private void SetUpgradeTreasureBox(bool _isUpgrade)
    {
        var secondVisible = _isUpgrade ? false : true;

        Transform ExploreRoot = Explorer.transform;

        ExploreRoot.FindChild("illust").gameObject.SetActive(secondVisible);
        ExploreRoot.FindChild("DayChance").gameObject.SetActive(secondVisible);

        if (secondVisible == false)
        {
            ExploreRoot.FindChild("message").GetComponent<UILabel>().text        = Localization.instance.Get("UpgradeTreasure");
            ExploreRoot.FindChild("title")  .FindChild("title").GetComponent<UILabel>().text = string.Empty;
        }
        else
        {
            ExploreRoot.FindChild("message").GetComponent<UILabel>().text        = Localization.instance.Get("message_ExplorerWorkDone");
            ExploreRoot.FindChild("title")  .FindChild("title").GetComponent<UILabel>().text = Localization.instance.Get("title_ExplorerWorkDone");
        }

    }

    // Function - Call when Get the Result Data : Get +============================    
    public void  Set(  
        int _worklevel,
        int _partyindex,
        PartyState _State,
        float _cool_ratio,
        List<int> _wholindexList)
    {
        // The stored fields are read later by the view builders and OnClose, so they are set
        // before any view is built.
        Worklevel = _worklevel;
        partyindex = _partyindex;
        State = _State;
        cool_ratio = _cool_ratio;
        this.WholindexList = _wholindexList;
        // The party's work-done notice is cleared here and again in OnClose.
        NoticeListManager.instance.noticLists.RemovePartyWorkDoneNotice(partyindex);

        // Both lists are rebuilt for each result so units from an earlier party do not carry over.
        unitUI.Clear();
        LevelupUnitUI.Clear();

        int cnt = 0;
        AVG_Level = 0;
        AVG_Diligence = 0;
        AVG_Intelligence = 0;
        AVG_Physical = 0;
        AVG_Courage = 0;
        
        // Every master unit whose WholeIdx matches is added in list order; a repeated index adds
        // the same unit again, which then counts twice in the averages and takes two Unit slots.
        foreach (int index in _wholindexList)
        {
            foreach (CharactorUI unit in PlayerData.instance.masterUnitDic.Values)
            {
                if (unit.WholeIdx == index)
                {
                    unitUI.Add(unit);
                }
            }
        }

        // With no matching units the panel closes at once, before averages or views are built.
        if (unitUI.Count <= 0)
        {
            OnClose();
            return;
        }


        foreach ( CharactorUI u in unitUI)
        {
            cnt++;
            AVG_Level       += u.lev;
            AVG_Diligence   += (int)u.diligence;
            AVG_Intelligence+= (int)u.intelligence;
            AVG_Physical    += (int)u.physical;
            AVG_Courage     += (int)u.courages;
        }

        // cnt equals unitUI.Count, which is above zero here. Example: levels 3 and 6 give
        // AVG_Level 4 by integer division, while intelligence 2 and 3 give AVG_Intelligence 2.5.
        if (cnt > 0)
        {
            AVG_Level       = AVG_Level/cnt;
            AVG_Diligence   = AVG_Diligence/cnt;
            AVG_Intelligence= AVG_Intelligence/cnt;
            AVG_Physical    = AVG_Physical /cnt;
            AVG_Courage     = AVG_Courage/cnt;
        }


        // The party's guardian adds its skill value to one average, capped at 5: thoth raises
        // intelligence, hanuman courage and bellona physical. Its level comes from its
        // Guardian_exp entry truncated to int. Example: AVG_Intelligence 4.5 plus a thoth value of
        // 1 gives 5.5, stored as 5.
        if (PlayerData.instance.PartyslotGuardian[partyindex] == GuardianID.thoth)
        {
            float thoth_exp = PlayerData.instance.Guardian_exp[4];
            int thoth_level = GuardianUI.CalcLevel((int)thoth_exp);
            float thoth = GuardianUI.Get_GuardianSkillValue(GuardianID.thoth , thoth_level);

            AVG_Intelligence += thoth;
            if (AVG_Intelligence > 5) AVG_Intelligence = 5f;
        }
        if (PlayerData.instance.PartyslotGuardian[partyindex] == GuardianID.hanuman)
        {
            float hanuman_exp = PlayerData.instance.Guardian_exp[5];
            int hanuman_level = GuardianUI.CalcLevel((int)hanuman_exp);
            float hanuman = GuardianUI.Get_GuardianSkillValue(GuardianID.hanuman, hanuman_level);

            AVG_Courage += hanuman;
            if (AVG_Courage > 5) AVG_Courage = 5f;
        }
        if (PlayerData.instance.PartyslotGuardian[partyindex] == GuardianID.bellona)
        {
            float bellona_exp = PlayerData.instance.Guardian_exp[6];
            int bellona_level = GuardianUI.CalcLevel((int)bellona_exp);
            float bellona = GuardianUI.Get_GuardianSkillValue(GuardianID.bellona, bellona_level);

            AVG_Physical += bellona;
            if (AVG_Physical > 5) AVG_Physical = 5f;
        }


        // Only Explorer, Study and Training build a view; any other State leaves all three hidden.
        // The explore path runs as a coroutine so it can wait on a tutorial first.
        if (State == PartyState.Explorer)
        {
            StartCoroutine(StarPigEvent());
        }
        else if (State == PartyState.Study)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(StudyResult_Sound, true);
            }
            Study.SetActiveRecursively(true);
            Set_Study(unitUI);
        }

        else if(State == PartyState.Training)
        {
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(TrainingResult_Sound, true);
            }
            Training.SetActiveRecursively(true);
            Set_Training(unitUI);
        }
    }
    // Function - Call when Get the Result Data : Get -============================
    
    private IEnumerator StarPigEvent()
    {
        // Backdrop, back block and close button are hidden while the result is prepared. This
        // coroutine never reactivates the close button, and CloseOrBack_SendMessage closes only
        // while that button is active.
        GameObject baseAlpha = this.transform.FindChild("Base_Alpha").gameObject;
        GameObject BackBlock = this.transform.FindChild("00 - BackBlock").gameObject;
        GameObject Close     = this.transform.FindChild("CloseButton").gameObject;

        baseAlpha.SetActive(false);
        BackBlock.SetActive(false);
        Close.SetActive(false);
        
        
        // A per-player PlayerPrefs key marks a pending star-pig event. When the key is present,
        // the Event_100 tutorial plays before the result. Afterwards the player's star-pig info is
        // requested from the server and the key is deleted, so the event runs once.
        if (PlayerPrefs.HasKey(PlayerData.instance.Playername + "starpig"))
        {
            bool isTutoPlaying = true;
            // tutorial_doneIdx[111] is reset to 0 and then checked every 0.3 seconds; the loop
            // leaves only once the value reads 4.
            PlayerData.instance.tutorial_doneIdx[111] = 0;
            TutorialManager.instance.gameObject.SetActiveRecursively(true);
            TutorialManager.instance.Set(TutorialType.Event_100, 0);
            while (isTutoPlaying)
            {
                if (PlayerData.instance.tutorial_doneIdx[111] == 4)
                {
                    isTutoPlaying  = false;
                }
                yield return new WaitForSeconds(0.3f); 
            }
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(AdventureResult_Sound, true);
            }
            baseAlpha.SetActive(true);
            Explorer.SetActiveRecursively(true);
            Set_Explorer();
            SetUpgradeTreasureBox(false);
            BackBlock.SetActive(true);
            Singleton<MDNetwork>.Instance.WebRequestStarPigInfoLoad(PlayerData.instance.Playername);
            PlayerPrefs.DeleteKey(PlayerData.instance.Playername + "starpig");
            yield return null;
        }
        else
        {
            // Without the key the result shows straight away, with the same steps as after the
            // tutorial but no server request.
            if (SoundManager.instance != null)
            {
                SoundManager.instance.PlaySEAudioProcess(AdventureResult_Sound, true);
            }
            baseAlpha.SetActive(true);
            Explorer.SetActiveRecursively(true);
            Set_Explorer();
            SetUpgradeTreasureBox(false);
            BackBlock.SetActive(true);
        }
         
    }


    // Function - Call when Get the Result Data : Set - Explore  +============================
    public void Set_Explorer()
    {
        LevelupUnitUI.Clear();

        // DayChance is hidden first and is shown again only if the treasure chance card adds a
        // box.
        RewordBoxManager rwbm = Utilities.FindComponent<RewordBoxManager>(Explorer.transform, "RewordBoxManager");
        Transform DayObj = Utilities.Find(Explorer.transform ,"DayChance");
        DayObj.gameObject.SetActiveRecursively(false);
        rwbm.OnOpen();

        // The base count is 1 scaled by cool_ratio and truncated, so cool_ratio 1 gives 1 and
        // anything below 1 gives 0. An unused treasure chance card then adds one, and the total is
        // capped at 6.
        int num_box = 1;
        num_box = (int)((float)num_box*cool_ratio);

        if (PlayerData.instance.bUse_todayChance == false)
        {
            if( PlayerData.instance.currentChanceCard == ChanceCard.treasure_chancecard )
            {
                ++num_box;
                DayObj.gameObject.SetActiveRecursively(true);
            }
        }



        if(num_box > 6)
                num_box = 6;

        // Worklevel picks which of the five box tiers gets the count; e.g. Worklevel 3 with 1 box
        // calls Set(0, 0, 1, 0, 0).
        switch(Worklevel)
        {
            case 1:
                rwbm.Set(num_box, 0, 0, 0, 0);
                break;
            case 2:
                rwbm.Set(0, num_box, 0, 0, 0);
                break;
            case 3:
                rwbm.Set(0, 0, num_box, 0, 0);
                break;
            case 4:
                rwbm.Set(0, 0, 0, num_box, 0);
                break;
            case 5:
                rwbm.Set(0, 0, 0, 0, num_box);
                break;
        }

        // The Adventurer counter is incremented, then saved locally or over the network depending
        // on bNetworkPlayerData, and then checked for completion.
        PlayerData.instance.Achivement_value[(int)AchivementID.Adventurer]++;

        if (GameMain.instance.bNetworkPlayerData == false)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.Adventurer);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_Adventurer_NET( -1);
            
        }
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.Adventurer);
    }


    // Function - Call when Get the Result Data : Set - Study  +============================
    public void Set_Study( List<CharactorUI> _unitUI)
    {
        LevelupUnitUI.Clear();

        Transform DayObj = Utilities.Find(Study.transform ,"DayChance");
        DayObj.gameObject.SetActiveRecursively(false);

        
        // All five Unit slots are hidden, then one is shown per unit, so the party must fit in
        // Unit1 to Unit5.
        for(int i=0; i<5; ++i)
        {
            Utilities.Find( Study.transform, "Unit"+(i+1)).gameObject.SetActiveRecursively(false);
        }
        
        for(int i=0 ; i<_unitUI.Count; ++i)
        {
            Transform tr = Utilities.Find( Study.transform, "Unit"+(i+1));
            tr.gameObject.SetActiveRecursively(true);

            Utilities.FindComponent<UISprite>(tr , "icon").spriteName = _unitUI[i].spriteName;
            Utilities.FindComponent<UILabel>(tr,"lev").text = "Lv"+_unitUI[i].lev;
            string strCharacterName = string.Empty;
            // The unit's intelligence value, as a string, is the localization key for the prefix
            // before its name.
            strCharacterName = Localization.instance.Get(_unitUI[i].intelligence.ToString());
            // Name is filled from nameidx when it has not been set yet.
            if(string.IsNullOrEmpty(_unitUI[i].Name))
            {
                _unitUI[i].Set_Name(_unitUI[i].nameidx);
            }
            Utilities.FindComponent<UILabel>(tr,"name").text = strCharacterName + " " +_unitUI[i].Name;
            Utilities.FindComponent<UISprite>(tr,"max_icon").alpha = 0;

            // The study bonus is 1% per point of average intelligence, scaled by cool_ratio, and
            // 1.2 times that with an unused study chance card. Example: AVG_Intelligence 4 and
            // cool_ratio 1 give 0.04, or 0.048 with the card.
            float BONUS = 0.01f*AVG_Intelligence;

            BONUS *= cool_ratio;

            if (PlayerData.instance.bUse_todayChance == false)
            {
                if (PlayerData.instance.currentChanceCard == ChanceCard.study_chancecard)
                {
                    BONUS *= 1.2f;
                    DayObj.gameObject.SetActiveRecursively(true);
                }
            }


            // Exam_ratio_ADD may total at most 0.4. With 0.38 already banked and a bonus of 0.04,
            // the bonus is cut to 0.02 and the max icon shows. A unit already at 0.4 gets a bonus
            // of 0, which hides the add label and icon.
            if (_unitUI[i].Exam_ratio_ADD+ BONUS > 0.4f)
            {
                // 40% exceeded
                BONUS = 0.4f - _unitUI[i].Exam_ratio_ADD;
                Utilities.FindComponent<UISprite>(tr,"max_icon").alpha = 1;
            }

            if (BONUS > 0)
            {
                Utilities.FindComponent<UILabel>(tr,"new add_ratio").alpha = 1;
                Utilities.FindComponent<UISprite>(tr,"new add_icon"). alpha = 1;
                UILabel label = Utilities.FindComponent<UILabel>(tr,"new add_ratio");
                // The shown percent is truncated, so 0.048 shows as 4%.
                label.text = ((int)(BONUS*100f)).ToString() + "%";
                _unitUI[i].Exam_ratio_ADD += BONUS;
            }
            else
            {
                Utilities.FindComponent<UILabel>(tr,"new add_ratio").alpha = 0;
                Utilities.FindComponent<UISprite>(tr,"new add_icon"). alpha = 0;
            }
            
            // The base exam ratio is recomputed as 10% per intelligence point, so intelligence 3
            // gives 0.3. The result label shows base plus add as a truncated percent.
            _unitUI[i].exam_ratio = ( (int)_unitUI[i].intelligence*10) *0.01f;
            
            UILabel label2 = Utilities.FindComponent<UILabel>(tr,"result_ratio");
            label2.text = ((int)  ( (_unitUI[i].exam_ratio + _unitUI[i].Exam_ratio_ADD)*100f)).ToString() + "%";
        }

        //Unit 's exam_ratio save----------------------------------------------------
        CharactorUI.Save_Unit(_unitUI[0]);

        // BookWorm is counted, saved and checked the same way as Adventurer in Set_Explorer.
        PlayerData.instance.Achivement_value[(int)AchivementID.BookWorm]++;

        if (GameMain.instance.bNetworkPlayerData == false)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.BookWorm);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_BookWorm_NET();
        }
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.BookWorm);
    }


    // Function - Call when Get the Result Data : Set - Training  +============================
    public void Set_Training( List<CharactorUI> _unitUI)
    {
        LevelupUnitUI.Clear();

        Transform DayObj = Utilities.Find(Training.transform ,"DayChance");
        DayObj.gameObject.SetActiveRecursively(false);

        for(int i=0; i<5; ++i)
        {
            Utilities.Find( Training.transform, "Unit"+(i+1)).gameObject.SetActiveRecursively(false);
        }
        
        for(int i=0 ; i<_unitUI.Count; ++i)
        {
            Transform tr = Utilities.Find( Training.transform, "Unit"+(i+1));
            tr.gameObject.SetActiveRecursively(true);

            // before_lev and after_lev start equal, and after_lev changes only when exp crosses
            // into a new level. after_lev is what the lev label shows at the end.
            int before_lev = _unitUI[i].lev;
            int after_lev = _unitUI[i].lev;
            
            Utilities.FindComponent<UISprite>(tr , "icon").spriteName = _unitUI[i].spriteName;
            string strCharacterName = string.Empty;
            // The unit's physical value, as a string, is the localization key for the name prefix.
            strCharacterName = Localization.instance.Get(_unitUI[i].physical.ToString());
            if(string.IsNullOrEmpty(_unitUI[i].Name))
            {
                _unitUI[i].Set_Name(_unitUI[i].nameidx);
            }
            Utilities.FindComponent<UILabel>(tr,"name").text = strCharacterName + " " + _unitUI[i].Name;
            Utilities.FindComponent<UILabel>(tr,"levelUP").alpha = 0;
            // The XP base doubles per work level (40, 80, 160, 320, 640) and is multiplied by the
            // average physical and 0.15. Example: Worklevel 2 with AVG_Physical 3 gives 80*3*0.15
            // = 36, which is truncated to int and passed with the building upgrade percent to
            // CommonUtil.PlusPercentCalcurate. Other Worklevel values leave XP_VAL at 0.
            float XP = 0.15f;
            float XP_VAL = 0;
            
            switch(Worklevel)
            {
                case 1: 
                    XP_VAL = 40*AVG_Physical*XP;
                    int buildinglevel_1 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
                    XP_VAL = CommonUtil.PlusPercentCalcurate(buildinglevel_1, (int)XP_VAL);
                break;
                case 2:
                    XP_VAL = 80*AVG_Physical*XP;
                    int buildinglevel_2 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
                    XP_VAL = CommonUtil.PlusPercentCalcurate(buildinglevel_2, (int)XP_VAL);
                break;
                case 3:
                    XP_VAL = 160*AVG_Physical*XP;
                    int buildinglevel_3 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
                    XP_VAL = CommonUtil.PlusPercentCalcurate(buildinglevel_3, (int)XP_VAL);
                break;
                case 4:
                    XP_VAL = 320*AVG_Physical*XP;
                    int buildinglevel_4 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
                    XP_VAL = CommonUtil.PlusPercentCalcurate(buildinglevel_4, (int)XP_VAL);
                break;
                case 5:
                    XP_VAL = 640*AVG_Physical*XP;
                    int buildinglevel_5 = PlayerData.instance.m_GSBuildingUpgradeTrainPlusePercent;
                    XP_VAL = CommonUtil.PlusPercentCalcurate(buildinglevel_5, (int)XP_VAL);
                break;

            }

            // A non-empty promotion string is parsed as a multiplier, and float.Parse throws on
            // text it cannot read.
            if (!string.IsNullOrEmpty(PlayerData.instance.m_TimeEventPromotion_Tranning))
            {
                float timeEventPromotionRate = float.Parse(PlayerData.instance.m_TimeEventPromotion_Tranning);
                XP_VAL *= timeEventPromotionRate;
            }
            
            // cool_ratio and then an unused training chance card (x1.2) scale the XP after the
            // promotion rate.
            XP_VAL *= cool_ratio;


            if (PlayerData.instance.bUse_todayChance == false)
            {
                if (PlayerData.instance.currentChanceCard == ChanceCard.training_chancecard)
                {
                    XP_VAL *= 1.2f;
                    DayObj.gameObject.SetActiveRecursively(true);
                }
            }


            // basebar shows progress before the gain and addbar shows it after the gain, each as
            // an x scale from 0 to 1. Units at level 40 or above show a full base bar and get no
            // XP.
            Transform basebar = Utilities.FindComponent<UISprite>(Utilities.Find( tr , "exp_bar"), "exp").transform;
            Transform addbar  = Utilities.FindComponent<UISprite>(Utilities.Find( tr , "exp_bar"), "exp_add").transform;
            UILabel exp_label = Utilities.FindComponent<UILabel>(tr,"exp_val");




            // experience point gain

            if (_unitUI[i].lev >= 40)
            {
                // exception handling (max level units)
                basebar.localScale  = new Vector3(1,1,1);
                addbar.localScale   = new Vector3(0,1,1);
                exp_label.text = string.Empty;
            }
            else if (_unitUI[i].current_exp_Max == 0 || _unitUI[i].current_exp == 0)
            {
                // exception handling (lv 0 units)
                basebar.localScale  = new Vector3(0,1,1);

                // A unit with no current exp or no exp span starts from an empty base bar. Its XP
                // is applied only if current_exp_Max is above 0; otherwise the gain appears only
                // as a label, with an empty add bar.
                if (XP_VAL == 0)
                {
                    addbar.localScale = new Vector3(0,1,1);
                }
                else
                {
                    exp_label.text = "+"+((int)XP_VAL ).ToString() + " XP";

                    if (_unitUI[i].current_exp_Max > 0) // exception handling
                    {
                        
                        // exp is the running total; current_exp is exp measured from
                        // CalcMaxEXP(lev-1), and current_exp_Max is the span from
                        // CalcMaxEXP(lev-1) to CalcMaxEXP(lev).
                        _unitUI[i].exp += XP_VAL;
                        _unitUI[i].current_exp = _unitUI[i].exp - CharactorUI.CalcMaxEXP(_unitUI[i].lev-1); 
                        _unitUI[i].current_exp_Max = CharactorUI.CalcMaxEXP(_unitUI[i].lev) - CharactorUI.CalcMaxEXP(_unitUI[i].lev-1); 
                        
                        // A ratio of 1 or more means the gain reached the next level, so the add
                        // bar fills and levelUP shows. Example: a span of 100 with current 80
                        // gives an add bar at 0.8.
                        if (_unitUI[i].current_exp/_unitUI[i].current_exp_Max >= 1)
                        {
                            addbar.localScale  = new Vector3(1,1,1);
                            Utilities.FindComponent<UILabel>(tr,"levelUP").alpha = 1;
                        }
                        else
                        {
                            addbar.localScale  = new Vector3(_unitUI[i].current_exp/_unitUI[i].current_exp_Max,1,1);
                        }


                        // The level is recomputed from total exp. On a change, current_exp and
                        // current_exp_Max are rebased to the new level, addPoint grows by the
                        // levels gained (2 for a jump from 5 to 7), and the unit joins
                        // LevelupUnitUI.
                        after_lev = CharactorUI.CalcLevel((int)_unitUI[i].exp);
                        if (before_lev != after_lev)
                        {
                            _unitUI[i].current_exp = _unitUI[i].exp - CharactorUI.CalcMaxEXP( after_lev-1);
                            _unitUI[i].current_exp_Max = CharactorUI.CalcMaxEXP( after_lev) - CharactorUI.CalcMaxEXP( after_lev-1);
                            _unitUI[i].addPoint+= after_lev - before_lev;
                            _unitUI[i].lev = after_lev;
                            LevelupUnitUI.Add(_unitUI[i]);
                        }


                        //Unit 's exp save----------------------------------------------------
                        CharactorUI.Save_Unit(_unitUI[i]);

                    }
                    else
                    {
                        addbar.localScale  = new Vector3(0,1,1);
                    }
                }
            }
            else
            {
                // In the normal case the base bar shows existing progress (30 of 120 gives 0.25),
                // and the gain is applied as in the branch above.
                basebar.localScale = new Vector3(_unitUI[i].current_exp/_unitUI[i].current_exp_Max,1,1);

                if (XP_VAL == 0)
                {
                    // don't gain XP
                    addbar.localScale = new Vector3(0,1,1);

                }
                else
                {
                    exp_label.text = "+"+((int)XP_VAL ).ToString() + " XP";

                    _unitUI[i].exp  += XP_VAL;
                    _unitUI[i].current_exp = _unitUI[i].exp - CharactorUI.CalcMaxEXP(_unitUI[i].lev-1); 
                    _unitUI[i].current_exp_Max = CharactorUI.CalcMaxEXP(_unitUI[i].lev) - CharactorUI.CalcMaxEXP(_unitUI[i].lev-1); 
                        
                    if (_unitUI[i].current_exp/_unitUI[i].current_exp_Max >= 1)
                    {
                        addbar.localScale  = new Vector3(1,1,1);
                        Utilities.FindComponent<UILabel>(tr,"levelUP").alpha = 1;
                    }
                    else
                    {
                        addbar.localScale  = new Vector3(_unitUI[i].current_exp/_unitUI[i].current_exp_Max,1,1);
                    }

                    after_lev = CharactorUI.CalcLevel((int)_unitUI[i].exp);
                    if (before_lev != after_lev)
                    {
                        _unitUI[i].current_exp = _unitUI[i].exp - CharactorUI.CalcMaxEXP( after_lev-1);
                        _unitUI[i].current_exp_Max = CharactorUI.CalcMaxEXP( after_lev) - CharactorUI.CalcMaxEXP( after_lev-1);
                        _unitUI[i].addPoint+= after_lev - before_lev;
                        // The new level is written back to lev; the unit is saved after the
                        // loop.
                        _unitUI[i].lev = after_lev;

                        LevelupUnitUI.Add(_unitUI[i]);
                    }
                }
            }
            // This shows after_lev, which equals before_lev when no level was gained or the gain
            // was not applied.
            Utilities.FindComponent<UILabel>(tr,"lev").text = "Lv"+after_lev;
        }

       //Unit 's exp save----------------------------------------------------
        CharactorUI.Save_Unit(_unitUI[0]);

        // PracticeBug is counted, saved and checked like the other achievements.
        PlayerData.instance.Achivement_value[(int)AchivementID.PracticeBug]++;

        if (GameMain.instance.bNetworkPlayerData == false)
        {
            PlayerData.instance.Save_One_Achivement(AchivementID.PracticeBug);
        }
        else
        {
            PlayerData.instance.Save_Achvmnt_PracticeBug_NET();
        }
        PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.PracticeBug);
    }
    //  Function end  ================================================


    public void OnClose()
    {
        // Stops the result sound started in Set or StarPigEvent.
        if (SoundManager.instance != null)
        {
            SoundManager.instance.StopSEAudio();
        }
        
        NoticeListManager.instance.noticLists.RemovePartyWorkDoneNotice(partyindex);

        // In party mode the ready and owned slot lists are rebuilt after the result, and unit info
        // is rebuilt too while Unitinfomode is set.
        if (PlayerData.instance.partyActMode)
        {
            PlayerData.instance.Rebuild_ReadySlot();

            PlayerData.instance.Rebuild_HaveSlot();

            if (PlayerData.instance.Unitinfomode)
            {
                PlayerData.instance.Rebuild_Unitinfo();
            }
        }
        
        #region TutorialMessage

        // Tutorial Event_15 starts when tutorials are on, step 17 is below 5, any unit has reached
        // level 9, party mode is off and party 0 can work. When it starts, it replaces both the
        // level-up page and the Event_16 check.
        bool IsLevel9 = false;
        
        if (
            PlayerData.instance.tutorial_Enable 
            && PlayerData.instance.tutorial_doneIdx[17] < 5
            )
        {
            foreach (CharactorUI charactor in PlayerData.instance.masterUnitDic.Values)
            {
                if ( charactor.lev >= 9 )
                {
                    IsLevel9 = true;
                    break;
                }
            }
        }

        bool CanPartyWork = NoticeListManager.instance.noticLists != null && NoticeListManager.instance.noticLists.Can_PartyWork(0);

        if (IsLevel9 && !PlayerData.instance.partyActMode && CanPartyWork)
        {
            PlayerData.instance.tutorial_doneIdx[17] = 0;
            TutorialManager.instance.gameObject.SetActiveRecursively(true);
            TutorialManager.instance.Set(TutorialType.Event_15, 0);       
        }
        else
        {
            // Units that levelled in Set_Training are handed to the level-up page.
            if (LevelupUnitUI.Count > 0)
            {
                levelUpUnitPage.gameObject.SetActiveRecursively(true);
                levelUpUnitPage.OnOpen();
                levelUpUnitPage.Set(LevelupUnitUI);
            }

            // Event_16 follows party 0's study result once step 17 is at 6 or more and step 18 is
            // below 1. Step 17 is set to 7 and step 18 to 0 before the tutorial starts.
            if (PlayerData.instance.tutorial_Enable
                && partyindex == 0 
                && State == PartyState.Study 
                && PlayerData.instance.tutorial_doneIdx[17] >= 6 
                && PlayerData.instance.tutorial_doneIdx[18] < 1)
            {
                PlayerData.instance.tutorial_doneIdx[17] = 7;
                PlayerData.instance.tutorial_doneIdx[18] = 0;
                TutorialManager.instance.gameObject.SetActiveRecursively(true);
                TutorialManager.instance.Set(TutorialType.Event_16, 0);
            }
        }

        #endregion

        // Leaves work-done mode and hides the panel; OnOpen sets the mode again.
        PlayerData.instance.workdonemode = false;
		gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// This closes only while the close button is active, so a close or back message does nothing
    /// after StarPigEvent has hidden the button.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        if (transform.FindChild("CloseButton").gameObject.activeSelf == true)
        {
            OnClose();
        }
    }

    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
