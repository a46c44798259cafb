/*
 * Runs the unit exam screen, a random pass-or-fail roll for one unit. Opening the screen asks
 * MDNetwork for the big talisman count before the unit choice appears. Picking a unit with a
 * talisman rolls at once with a fixed bonus; picking without one queues an exam notice and closes
 * the screen. A notice later starts ActExam, which fetches a server ratio and rolls in
 * ReciveData_ExamRatio. Every roll fills the shared Success or Fail panel from ExamUnit, and a
 * success moves on to OnCareersChoice.
 */
using UnityEngine;

public class UnitExam : MonoBehaviour, IpanelDepthManager
{
	public CareersChoice _careerChoicPage;

    public GameObject ExamUnitReadyWait;
    public GameObject ExamUnitChoice;
    public ExamUnitManger ExamUnitChoice_Component;
    /// <summary>
    /// Talisman choice from the last SelectUnit. OnOpen clears both flags.
    /// </summary>
    public bool stalisman = false;
    public bool btalisman = false;
	/// <summary>
	/// The unit being examined. Each entry point sets it, and the result panels and OnCareersChoice
	/// read it.
	/// </summary>
	public CharactorUI ExamUnit;
	public GameObject ExamUnitConfirmObj;
	public GameObject ExamUnitWaitConfirmObj;
	public GameObject Wait;
	public GameObject Fail;
	public GameObject Success;
    public GameObject ParagonConfirm;
    public AudioClip Success_Sound;
    public AudioClip Fail_Sound;

    /// <summary>
    /// Whole index of the unit taken from a notice, or -1 when the exam did not come from one.
    /// OnCareersChoice passes it on to the career choice page.
    /// </summary>
    int Noticeindex = -1;

    /// <summary>
    /// With _showResult true, the ready request is skipped and every sub-panel, the wait panel
    /// included, stays hidden. Either way the chat is closed until OnClose reopens it.
    /// </summary>
    public void OnOpen(bool _showResult)
    {
        PlayerData.instance.exammode = true;
        stalisman = false;
        btalisman = false;
        ExamUnit = null;
        if (!_showResult)
        {
            ExamUnitReadyWait.SetActiveRecursively(true);
            WebRequestExamReady();
            
        }
        else
            ExamUnitReadyWait.SetActiveRecursively(false);
        ExamUnitChoice.SetActiveRecursively(false);
		Wait.SetActiveRecursively(false);
		ExamUnitConfirmObj.SetActiveRecursively(false);
		Fail.SetActiveRecursively(false);
		Success.SetActiveRecursively(false);
        ExamUnitWaitConfirmObj.SetActiveRecursively(false);
        ParagonConfirm.SetActive(false);
        ChatSystem.instance.OnClose();

        _careerChoicPage.gameObject.SetActiveRecursively(false);

    }

    public void WebRequestExamReady()
    {
        // The handler is attached before the request is sent, and ExamReady_LoadPass detaches it
        // again when the reply arrives.
        Singleton<MDNetwork>.Instance.Exam_Ready_Pass += ExamReady_LoadPass;
        Singleton<MDNetwork>.Instance.WebRequestExamReady();
    }

    public void ExamReady_LoadPass(int _BigtalismanCount)
    {
        Singleton<MDNetwork>.Instance.Exam_Ready_Pass -= ExamReady_LoadPass;
        PlayerData.instance.bigtalismanCount = _BigtalismanCount;
        // The choice list appears only after the reply, and Ready gets the count just stored.
        ExamUnitChoice.SetActiveRecursively(true);
        ExamUnitChoice_Component.Ready(PlayerData.instance.bigtalismanCount);
        ExamUnitReadyWait.SetActiveRecursively(false);
    }


    public void OnClose()
    {
        // Undoes OnOpen: exam mode off, choice list closed, notice availability rechecked, sound
        // effects stopped, chat reopened and panel hidden.
        PlayerData.instance.exammode = false;
        ExamUnitChoice_Component.OnClose();
        if (NoticeListManagerMain.instance != null)
            NoticeListManagerMain.instance.Check_AbleExamUnit();

        if (SoundManager.instance != null)
            SoundManager.instance.StopSEAudio();

        ChatSystem.instance.OnOpen();

        gameObject.SetActiveRecursively(false);
	}

    public void SelectUnit(CharactorUI _examUnit, bool Smalltalisman, bool Bigtalisman)
    {
        ExamUnit = _examUnit;
        stalisman = Smalltalisman;
        btalisman = Bigtalisman;
        // When both flags are set, the big talisman wins.
        if (btalisman)
        {
            ExamUnitChoice_Component.OnClose();
            ExamUnitChoice.SetActiveRecursively(false);
            ActBigTalismanExam(_examUnit.WholeIdx);
        }
        else if (stalisman)
        {
            ExamUnitChoice_Component.OnClose();
            ExamUnitChoice.SetActiveRecursively(false);
            ActSmallTalismanExam(_examUnit.WholeIdx);
        }
        else
        {
            // Without a talisman no roll happens here. The unit is queued as an exam notice and
            // the whole screen closes, so the roll comes later through ActExam.
            NoticeListManager.instance.noticLists.AddExamNotice(ExamUnit);
            if (NoticeListManagerMain.instance != null)
                NoticeListManagerMain.instance.Check_AbleExamUnit();
            ExamUnitChoice_Component.OnClose();
            ExamUnitChoice.SetActiveRecursively(false);
            OnClose();
        }
    }
    /// <summary>
    /// Rolls at once with a 0.1 bonus added to the unit's own ratio and its stored extra ratio.
    /// Every sub-panel is hidden first, so if GetCharactorUI finds no unit for the index, nothing
    /// is shown.
    /// </summary>
    public void ActSmallTalismanExam(int UnitStaticIdx)
    {
        float BaseExamRatio = 0.1f;

        PlayerData.instance.exammode = true;
        ExamUnitChoice_Component.OnClose();
        ExamUnitChoice.SetActiveRecursively(false);
        ExamUnitConfirmObj.SetActiveRecursively(false);
        Wait.SetActiveRecursively(false);
        Fail.SetActiveRecursively(false);
        Success.SetActiveRecursively(false);

        ExamUnit = null;
        Noticeindex = -1;
        if (PlayerData.instance.GetCharactorUI(UnitStaticIdx, ref ExamUnit))
        {
            // Random.Range with float bounds can return both 0 and 1. For example, exam_ratio 0.3
            // and Exam_ratio_ADD 0.2 give 0.3 + 0.2 + 0.1 = 0.6, so a roll of 0.55 passes and 0.7
            // fails. A total of 1 or more always passes.
            float RandomExamRatio = Random.Range(0.0f, 1.0f);
            if (ExamUnit.exam_ratio + ExamUnit.Exam_ratio_ADD + BaseExamRatio >= RandomExamRatio)
            {
                // The success is reported to the server by the unit's whole index before the panel
                // is filled.
                Singleton<MDNetwork>.Instance.WebRequestSaveExamSuccessResult(ExamUnit.WholeIdx);
                Success.SetActiveRecursively(true);
                if (SoundManager.instance != null)
                    SoundManager.instance.PlaySEAudioProcess(Success_Sound, true);
                UISprite unitIcon = Utilities.FindComponent<UISprite>(Success.transform, "unitIcon");
                unitIcon.spriteName = ExamUnit.spriteName;
                UILabel unitLevel = Utilities.FindComponent<UILabel>(Success.transform, "unitLevel");
                unitLevel.text = "Lv" + ExamUnit.lev.ToString();
                UILabel unitName = Utilities.FindComponent<UILabel>(Success.transform, "unitName");
                unitName.text = ExamUnit.Name;

                // With no extra ratio, only the base percentage is shown and the description label
                // is made invisible. For example, exam_ratio 0.35 is written "35%" and 0.05 is
                // zero-padded to "05%".
                if (ExamUnit.Exam_ratio_ADD == 0)
                {
                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                    unitAddRatio.text = string.Empty;
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 0;
                }
                else
                {
                    // A pass uses up the extra ratio: it is set to 0 and the unit is saved.
                    ExamUnit.Exam_ratio_ADD = 0;
                    CharactorUI.Save_Unit(ExamUnit);

                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                    unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 1;
                }

                // Slot 5 is the counter paired with GodOfExam. It is saved locally or over the
                // network depending on bNetworkPlayerData, then checked for the achievement.
                PlayerData.instance.Achivement_value[5]++;
                if (!GameMain.instance.bNetworkPlayerData)
                    PlayerData.instance.Save_One_Achivement(AchivementID.GodOfExam);
                else
                    PlayerData.instance.Save_Achvmnt_GodOfExam_NET();
                PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.GodOfExam);
                
            }
            else
            {
                Fail.SetActiveRecursively(true);
                if (SoundManager.instance != null)
                    SoundManager.instance.PlaySEAudioProcess(Fail_Sound, true);
                UISprite unitIcon = Utilities.FindComponent<UISprite>(Fail.transform, "unitIcon");
                unitIcon.spriteName = ExamUnit.spriteName;
                UILabel unitLevel = Utilities.FindComponent<UILabel>(Fail.transform, "unitLevel");
                unitLevel.text = "Lv" + ExamUnit.lev.ToString();
                UILabel unitName = Utilities.FindComponent<UILabel>(Fail.transform, "unitName");
                unitName.text = ExamUnit.Name;

                if (ExamUnit.Exam_ratio_ADD == 0)
                {
                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitAddRatio");
                    unitAddRatio.text = string.Empty;
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Fail.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 0;

                }
                else
                {
                    // A failure takes 0.1 off the extra ratio, never going below 0. For example,
                    // 0.15 becomes about 0.05, while 0.05 would go to -0.05 and is clamped to 0.
                    ExamUnit.Exam_ratio_ADD -= 0.1f;
                    if (ExamUnit.Exam_ratio_ADD < 0)
                        ExamUnit.Exam_ratio_ADD = 0;
                    CharactorUI.Save_Unit(ExamUnit);

                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitAddRatio");
                    unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Fail.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 1;
                }

                // Talisman exams are not notice-driven, so the notice index is -1 here.
                NoticeListManager.instance.noticLists.RemoveExamNotice(Noticeindex);
                // The exam notice stack is always saved locally, and also over the network when
                // bNetworkPlayerData is set.
                PlayerData.instance.Stack_ExamNotice_Save();
                if (GameMain.instance.bNetworkPlayerData)
                    PlayerData.instance.Save_StackExamNotice_NET();


                // Slot 6 is the counter paired with MostFailure, saved and checked the same way as
                // the success counter.
                PlayerData.instance.Achivement_value[6]++;
                if (!GameMain.instance.bNetworkPlayerData)
                    PlayerData.instance.Save_One_Achivement(AchivementID.MostFailure);
                else
                    PlayerData.instance.Save_Achvmnt_MostFailure_NET();
                PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.MostFailure);
                
            }
        }
    }

    /// <summary>
    /// Same flow as ActSmallTalismanExam but with a 0.5 bonus. For example, exam_ratio 0.3 with no
    /// extra ratio gives 0.8, so any roll up to 0.8 passes.
    /// </summary>
    public void ActBigTalismanExam(int UnitStaticIdx)
    {
        float BaseExamRatio = 0.5f;

        PlayerData.instance.exammode = true;
        ExamUnitChoice_Component.OnClose();
        ExamUnitChoice.SetActiveRecursively(false);
        ExamUnitConfirmObj.SetActiveRecursively(false);
        Wait.SetActiveRecursively(false);
        Fail.SetActiveRecursively(false);
        Success.SetActiveRecursively(false);

        ExamUnit = null;
        Noticeindex = -1;
        if (PlayerData.instance.GetCharactorUI(UnitStaticIdx, ref ExamUnit))
        {
            float RandomExamRatio = Random.Range(0.0f, 1.0f);
            if (ExamUnit.exam_ratio + ExamUnit.Exam_ratio_ADD + BaseExamRatio >= RandomExamRatio)
            {
                Singleton<MDNetwork>.Instance.WebRequestSaveExamSuccessResult(ExamUnit.WholeIdx);
                Success.SetActiveRecursively(true);
                if (SoundManager.instance != null)
                    SoundManager.instance.PlaySEAudioProcess(Success_Sound, true);
                UISprite unitIcon = Utilities.FindComponent<UISprite>(Success.transform, "unitIcon");
                unitIcon.spriteName = ExamUnit.spriteName;
                UILabel unitLevel = Utilities.FindComponent<UILabel>(Success.transform, "unitLevel");
                unitLevel.text = "Lv" + ExamUnit.lev.ToString();
                UILabel unitName = Utilities.FindComponent<UILabel>(Success.transform, "unitName");
                unitName.text = ExamUnit.Name;
                if (ExamUnit.Exam_ratio_ADD == 0)
                {
                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                    unitAddRatio.text = string.Empty;
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 0;
                }
                else
                {
                    ExamUnit.Exam_ratio_ADD = 0;
                    CharactorUI.Save_Unit(ExamUnit);

                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                    unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 1;
                }

                PlayerData.instance.Achivement_value[5]++;
                if (!GameMain.instance.bNetworkPlayerData)
                    PlayerData.instance.Save_One_Achivement(AchivementID.GodOfExam);
                else
                    PlayerData.instance.Save_Achvmnt_GodOfExam_NET();
                PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.GodOfExam);

            }
            else
            {
                Fail.SetActiveRecursively(true);
                if (SoundManager.instance != null)
                    SoundManager.instance.PlaySEAudioProcess(Fail_Sound, true);
                UISprite unitIcon = Utilities.FindComponent<UISprite>(Fail.transform, "unitIcon");
                unitIcon.spriteName = ExamUnit.spriteName;
                UILabel unitLevel = Utilities.FindComponent<UILabel>(Fail.transform, "unitLevel");
                unitLevel.text = "Lv" + ExamUnit.lev.ToString();
                UILabel unitName = Utilities.FindComponent<UILabel>(Fail.transform, "unitName");
                unitName.text = ExamUnit.Name;

                if (ExamUnit.Exam_ratio_ADD == 0)
                {
                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitAddRatio");
                    unitAddRatio.text = string.Empty;
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Fail.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 0;

                }
                else
                {
                    // Same decay as the small talisman path: 0.1 off the extra ratio, clamped at
                    // 0.
                    ExamUnit.Exam_ratio_ADD -= 0.1f;
                    if (ExamUnit.Exam_ratio_ADD < 0)
                        ExamUnit.Exam_ratio_ADD = 0;
                    CharactorUI.Save_Unit(ExamUnit);

                    UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitBaseRatio");
                    unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                    UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitAddRatio");
                    unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                    UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Fail.transform, "unitRatioDesc");
                    unitRatioDesc.alpha = 1;
                }

                // Noticeindex was set to -1 above, the same as in the small talisman path.
                NoticeListManager.instance.noticLists.RemoveExamNotice(Noticeindex);
                PlayerData.instance.Stack_ExamNotice_Save();
                if (GameMain.instance.bNetworkPlayerData)
                    PlayerData.instance.Save_StackExamNotice_NET();

                PlayerData.instance.Achivement_value[6]++;
                if (!GameMain.instance.bNetworkPlayerData)
                    PlayerData.instance.Save_One_Achivement(AchivementID.MostFailure);
                else
                    PlayerData.instance.Save_Achvmnt_MostFailure_NET();
                PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.MostFailure);

            }
        }
    }
    

	/// <summary>
	/// Starts an exam from a notice. The wait panel stays up while the server ratio is fetched, and
	/// the roll itself happens in ReciveData_ExamRatio.
	/// </summary>
	public void ActExam(Notice tempnotice)
	{
        PlayerData.instance.exammode = true;

		ExamUnitChoice_Component.OnClose();
		ExamUnitChoice.SetActiveRecursively(false);
		ExamUnitConfirmObj.SetActiveRecursively(false);
		Wait.SetActiveRecursively(true);
		Fail.SetActiveRecursively(false);
		Success.SetActiveRecursively(false);

        Noticeindex = -1;
        // The notice's unit index replaces the -1 default. The server is asked only when the index
        // is not negative and resolves to a unit.
        Noticeindex = tempnotice.ExamNotice_WholeIdx;

        if (Noticeindex > -1) 
        {
            ExamUnit = null;
            if (PlayerData.instance.GetCharactorUI(Noticeindex, ref ExamUnit))
            {
                WebRequestExamRatio();
            }
            else
            { }
        }
        else
        { }
	}

    /// <summary>
    /// Same as the Notice overload, but the notice is found from a clicked UI object.
    /// </summary>
    public void ActExam(GameObject Obj)
    {
        PlayerData.instance.exammode = true;

        ExamUnitChoice_Component.OnClose();
        ExamUnitChoice.SetActiveRecursively(false);
        ExamUnitConfirmObj.SetActiveRecursively(false);
        Wait.SetActiveRecursively(true);
        Fail.SetActiveRecursively(false);
        Success.SetActiveRecursively(false);

        Noticeindex = -1;
        NoticeListManager NoticeLists = Obj.transform.parent.parent.GetComponent<NoticeListManager>();
        // The clicked object's parent name must be a plain integer, which is used as the position
        // in the NoticeListManager two levels up. A parent named "2" selects NoticeList[2], and a
        // non-numeric name makes int.Parse throw a FormatException.
        Noticeindex = NoticeLists.noticLists.NoticeList[int.Parse(Obj.transform.parent.name)].ExamNotice_WholeIdx;

        if (Noticeindex > -1)
        {
            ExamUnit = null;
            if (PlayerData.instance.GetCharactorUI(Noticeindex, ref ExamUnit))
            {
                WebRequestExamRatio();
            }
            else
            { }
        }
        else
        { }
    }

    /// <summary>
    /// Attaches ReciveData_ExamRatio before sending, and the handler detaches itself when the reply
    /// arrives. ExamUnit must already be set, as ActExam does before calling this.
    /// </summary>
    public void WebRequestExamRatio()
    {
        Singleton<MDNetwork>.Instance.Exam_Load_Pass += ReciveData_ExamRatio;
        Singleton<MDNetwork>.Instance.WebRequestExamRatio();
    }

    /// <summary>
    /// Shows the success panel again for the unit at Previndex without rolling, reporting to the
    /// server or counting achievements. A non-zero extra ratio is still cleared and saved.
    /// </summary>
    public void Show_PrevSuccess(int Previndex)
    {
        ExamUnit = null;
        if (PlayerData.instance.GetCharactorUI(Previndex, ref ExamUnit))
        {
            Success.SetActiveRecursively(true);
            if (SoundManager.instance != null)
                SoundManager.instance.PlaySEAudioProcess(Success_Sound, true);
            UISprite unitIcon = Utilities.FindComponent<UISprite>(Success.transform, "unitIcon");
            unitIcon.spriteName = ExamUnit.spriteName;
            UILabel unitLevel = Utilities.FindComponent<UILabel>(Success.transform, "unitLevel");
            unitLevel.text = "Lv" + ExamUnit.lev.ToString();
            UILabel unitName = Utilities.FindComponent<UILabel>(Success.transform, "unitName");
            unitName.text = ExamUnit.Name;

            if (ExamUnit.Exam_ratio_ADD == 0)
            {
                UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                unitAddRatio.text = string.Empty;
                UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                unitRatioDesc.alpha = 0;
            }
            else
            {
                ExamUnit.Exam_ratio_ADD = 0;
                CharactorUI.Save_Unit(ExamUnit);

                UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                unitRatioDesc.alpha = 1;
            }
         }
        else
        { }
    }

    /// <summary>
    /// Adds the server-supplied ratio to the unit's own ratio and extra ratio, then rolls once. For
    /// example, 0.2 + 0.1 from the unit and 0.3 from the server give 0.6, so any roll up to 0.6
    /// passes.
    /// </summary>
    public void ReciveData_ExamRatio(float examratio)
    {
        Singleton<MDNetwork>.Instance.Exam_Load_Pass -= ReciveData_ExamRatio;

        Wait.SetActiveRecursively(false);

        float RandomExamRatio = Random.Range(0.0f, 1.0f);
        float ExamRatioTotal = ExamUnit.exam_ratio + ExamUnit.Exam_ratio_ADD;

        if (ExamRatioTotal + examratio >= RandomExamRatio)
        {
            // On this path the achievement counters are saved with the network variants whatever
            // bNetworkPlayerData holds, and the success is reported to the server as in the
            // talisman paths.
            PlayerData.instance.Achivement_value[5]++;
            PlayerData.instance.Save_Achvmnt_GodOfExam_NET();
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.GodOfExam);

            Singleton<MDNetwork>.Instance.WebRequestSaveExamSuccessResult(ExamUnit.WholeIdx);
            
            Success.SetActiveRecursively(true);
            if (SoundManager.instance != null)
                SoundManager.instance.PlaySEAudioProcess(Success_Sound, true);
            UISprite unitIcon = Utilities.FindComponent<UISprite>(Success.transform, "unitIcon");
            unitIcon.spriteName = ExamUnit.spriteName;
            UILabel unitLevel = Utilities.FindComponent<UILabel>(Success.transform, "unitLevel");
            unitLevel.text = "Lv" + ExamUnit.lev.ToString();
            UILabel unitName = Utilities.FindComponent<UILabel>(Success.transform, "unitName");
            unitName.text = ExamUnit.Name;

            if (ExamUnit.Exam_ratio_ADD == 0)
            {
                UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                unitAddRatio.text = string.Empty;
                UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                unitRatioDesc.alpha = 0;
            }
            else
            {
                ExamUnit.Exam_ratio_ADD = 0;
                CharactorUI.Save_Unit(ExamUnit);

                UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitBaseRatio");
                unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Success.transform, "unitAddRatio");
                unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Success.transform, "unitRatioDesc");
                unitRatioDesc.alpha = 1;
            }

        }
        else
        {
			// A failure here counts toward MostFailure, fills the Fail panel and decays the extra
			// ratio the same way as the talisman paths.
			Fail.SetActiveRecursively(true);
            PlayerData.instance.Achivement_value[6]++;
            PlayerData.instance.Save_Achvmnt_MostFailure_NET();
            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.MostFailure);

            UISprite unitIcon = Utilities.FindComponent<UISprite>(Fail.transform, "unitIcon");
            unitIcon.spriteName = ExamUnit.spriteName;
            UILabel unitLevel = Utilities.FindComponent<UILabel>(Fail.transform, "unitLevel");
            unitLevel.text = "Lv" + ExamUnit.lev.ToString();
            UILabel unitName = Utilities.FindComponent<UILabel>(Fail.transform, "unitName");
            unitName.text = ExamUnit.Name;

            if (ExamUnit.Exam_ratio_ADD == 0)
            {
                UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitBaseRatio");
                unitBaseRatio.text = string.Format("{0:00}%         ", ExamUnit.exam_ratio * 100);
                UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitAddRatio");
                unitAddRatio.text = string.Empty;
                UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Fail.transform, "unitRatioDesc");
                unitRatioDesc.alpha = 0;

            }
            else
            {
                ExamUnit.Exam_ratio_ADD -= 0.1f;
                if (ExamUnit.Exam_ratio_ADD < 0)
                    ExamUnit.Exam_ratio_ADD = 0;
                CharactorUI.Save_Unit(ExamUnit);

                UILabel unitBaseRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitBaseRatio");
                unitBaseRatio.text = string.Format("{0:00} +       %", ExamUnit.exam_ratio * 100);
                UILabel unitAddRatio = Utilities.FindComponent<UILabel>(Fail.transform, "unitAddRatio");
                unitAddRatio.text = string.Format("{0:00}", ExamUnit.Exam_ratio_ADD * 100);
                UILabel unitRatioDesc = Utilities.FindComponent<UILabel>(Fail.transform, "unitRatioDesc");
                unitRatioDesc.alpha = 1;
            }
        }

    }

    /// <summary>
    /// Continues from a success and needs ExamUnit set, with at least one available career for its
    /// unitID. The first available career picks the route. A value below 91 opens the career choice
    /// page with the unit and Noticeindex. Otherwise a success report with -1 is sent, the unit's
    /// unitID is set straight to that career, and SetUnit gets the changed unit.
    /// </summary>
    public void OnCareersChoice()
    {
        UnitID oldChangjob = PlayerData.instance.careersDB.GetCareersData((UnitID)ExamUnit.unitID).availableCareers[0];

		if ( (int)oldChangjob < 91)
		{
	        PlayerData.instance.exammode = true;
	        _careerChoicPage.gameObject.SetActiveRecursively(true);
	        _careerChoicPage.OnOpen();
	        _careerChoicPage.Set(ExamUnit, Noticeindex);
		}
		else
		{
            Singleton<MDNetwork>.Instance.WebRequestSaveExamSuccessResult(-1);
			ExamUnit.unitID = (EUnitID)oldChangjob;

            _careerChoicPage.SetUnit(ExamUnit);
		}

        // Both routes then close the choice list, recheck notice availability and hide the success
        // panel.
        ExamUnitChoice_Component.OnClose();

        if (NoticeListManagerMain.instance != null)
            NoticeListManagerMain.instance.Check_AbleExamUnit();

        Success.SetActiveRecursively(false);
    }

    /// <summary>
    /// Back navigation checks the children by name in this order and acts on the first one that is
    /// active. The confirm page answers no, the unit list or fail panel closes the screen, success
    /// moves on to the career choice, and an open career choice page ignores the key. Each child
    /// that gets checked must exist, since FindChild returns null otherwise.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        if (transform.FindChild("03 - Confirm").gameObject.activeSelf)
        {
            transform.FindChild("03 - Confirm").GetComponent<ExamConfirm>().OnNo();
        }
        else if (transform.FindChild("02 - UnitMan").gameObject.activeSelf)
        {
            OnClose();
        }
        else if (transform.FindChild("05 - Fail").gameObject.activeSelf)
        {
            OnClose();
        }
        else if (transform.FindChild("05 - Success").gameObject.activeSelf)
        {
            OnCareersChoice();
        }
        else if (transform.FindChild("17 - CareersChoice").gameObject.activeSelf)
        {
            return;
        }
        else
            OnClose();
    }

    /// <summary>
    /// Gives IpanelDepthManager the panel's root object.
    /// </summary>
    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
