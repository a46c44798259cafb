/*
 * Shows the units that leveled up one at a time and lets the player spend each unit's pending stat
 * points on vitality, attack or defense. The Set overloads load the queue and copy every unit's
 * addPoint into m_kTempAddPoint. The Add buttons move one point from that count into the temp_ADD
 * counters, and Rebuild or Rebuild_NoEffect redraws the panel from them. ADD_Comfirm and Confirm
 * write the pending points into the unit and save it, and ADD_Cancel refunds them. Confirm also
 * advances currentIdx and closes after the last unit. Set never resets currentIdx, so OnOpen has
 * to run before a new Set.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelupUnit : MonoBehaviour, IpanelDepthManager
{
    /// <summary>
    /// Units queued for this panel; currentIdx selects the one shown, and each index matches the
    /// same index in m_kTempAddPoint.
    /// </summary>
    public List<CharactorUI> LevelUpUnitList = new List<CharactorUI>();

    public int currentIdx = 0;

    public UISprite uniticon;
    public UILabel _Name;
    public UILabel lev;
    public UILabel vital;
    public UILabel atk;
    public UILabel def;

    public UISprite vitial_add;
    public UISprite atk_add;
    public UISprite def_add;
    public UILabel leftPoint;
    public UILabel salary;

    /// <summary>
    /// Unit last drawn by Rebuild or Rebuild_NoEffect.
    /// </summary>
    private CharactorUI m_kUnitUI;

    public AudioClip LevelUP_Sound;
    public GameObject LevelUP_Effect;
    public GameObject currentEffect;

    /// <summary>
    /// When true, Rebuild plays the level-up sound and spawns the effect; Set_alreadyLevUP clears
    /// it, so that path redraws with neither.
    /// </summary>
    private bool can_Effect = false;

    /// <summary>
    /// Points placed on each stat but not yet committed; they are added to the displayed stats and
    /// reset to zero on commit or cancel.
    /// </summary>
    public float temp_ADDVITAL = 0;
    public float temp_ADDATK = 0;
    public float temp_ADDDEF = 0;

    public GameObject AddOptionObj;

    /// <summary>
    /// Unspent points per queued unit, copied from addPoint in Set and written back to the unit
    /// only on commit.
    /// </summary>
    public List<int> m_kTempAddPoint = new List<int>();  

    public void OnOpen()
    {
        PlayerData.instance.SalaryCheck = false;

        PlayerData.instance.levelupUnitmode = true;

        currentIdx = 0;
        LevelUpUnitList.Clear();
        AddOptionObj.SetActiveRecursively(false);

        temp_ADDVITAL = 0;
        temp_ADDATK = 0;
        temp_ADDDEF = 0;

        can_Effect = false;
    }

    public void Set(List<CharactorUI> _LevelUpUnitList)
    {
        LevelUpUnitList.Clear();
        // Copies the caller's list, so later changes to that list object do not change the queue.
        LevelUpUnitList = new List<CharactorUI>(_LevelUpUnitList);

        m_kTempAddPoint.Clear();

        foreach (var unit in _LevelUpUnitList)
        {
            m_kTempAddPoint.Add(unit.addPoint);
        }

        can_Effect = true;

        Rebuild();
    }
    public void Set(CharactorUI _LevelUpUnitList)
    {
        LevelUpUnitList.Clear();
        LevelUpUnitList.Add(_LevelUpUnitList);

        m_kTempAddPoint.Clear();
        m_kTempAddPoint.Add(_LevelUpUnitList.addPoint);

        can_Effect = true;

        Rebuild();
    }

    // Already LevUP
    public void Set_alreadyLevUP(CharactorUI _LevelUpUnitList)
    {
        LevelUpUnitList.Clear();
        LevelUpUnitList.Add(_LevelUpUnitList);

        m_kTempAddPoint.Clear();
        m_kTempAddPoint.Add(_LevelUpUnitList.addPoint);
     
        can_Effect = false;

        Rebuild();
    }

    public void Rebuild()
    {
        // An index past the end means every queued unit has been handled, so the panel closes; an
        // empty list also closes, since Count - 1 is then -1.
        if (currentIdx <= LevelUpUnitList.Count - 1)
        {
            var unit = LevelUpUnitList[currentIdx];
            if (unit != null)
            {
                // 유닛 UI
                m_kUnitUI = unit;

                uniticon.spriteName = unit.spriteName;
                _Name.text = unit.Name;
                lev.text = "Lv" + unit.lev;
                // Shown stat is base plus committed bonus plus pending points, truncated to int;
                // for example VITAL 10.6, VITAL_ADD 2 and 1 pending shows 13.
                vital.text = ((int)(unit.VITAL + unit.VITAL_ADD + temp_ADDVITAL)).ToString();
                atk.text = ((int)(unit.ATK + unit.ATK_ADD + temp_ADDATK)).ToString();
                def.text = ((int)(unit.DEF + unit.DEF_ADD + temp_ADDDEF)).ToString();

                // Salary here is computed with the sum of all pending points passed in.
                salary.text = CharactorUI.Get_Salary(unit, temp_ADDVITAL + temp_ADDATK + temp_ADDDEF).ToString();

                // The stat buttons appear only while the shown unit still has points; leftPoint
                // fills a localized format with that count.
                if (m_kTempAddPoint[currentIdx] <= 0)
                {
                    leftPoint.text = string.Empty;

                    vitial_add.gameObject.SetActiveRecursively(false);
                    atk_add.gameObject.SetActiveRecursively(false);
                    def_add.gameObject.SetActiveRecursively(false);
                }
                else
                {
                    leftPoint.text = string.Format(Localization.instance.Get("addpoint_LevelUpUnit"), m_kTempAddPoint[currentIdx]);
                    vitial_add.gameObject.SetActiveRecursively(true);
                    atk_add.gameObject.SetActiveRecursively(true);
                    def_add.gameObject.SetActiveRecursively(true);
                }
            }

            if (can_Effect)
            {
                if (SoundManager.instance != null)
                {
                    SoundManager.instance.PlaySEAudioProcess(LevelUP_Sound, true);
                }

                // The previous effect is destroyed first, so repeated rebuilds leave a single
                // effect instance.
                if (currentEffect != null)
                    NGUITools.Destroy(currentEffect);

                currentEffect = NGUITools.AddChild(this.gameObject, LevelUP_Effect);
                currentEffect.transform.localScale = new Vector3(3, 3, 3);
            }

            // The row for confirming or cancelling pending points appears only while at least one
            // point is pending.
            if (temp_ADDVITAL + temp_ADDATK + temp_ADDDEF > 0)
            {
                AddOptionObj.SetActiveRecursively(true);
            }
            else
            {
                AddOptionObj.SetActiveRecursively(false);
            }
        }
        else
        {
            OnClose();
        }
    }

    /// <summary>
    /// Same redraw as Rebuild but without sound or effect, and the salary comes from the unit
    /// alone, without the pending sum.
    /// </summary>
    public void Rebuild_NoEffect()
    {
        if (currentIdx <= LevelUpUnitList.Count - 1)
        {
            var unit = LevelUpUnitList[currentIdx];
            if (unit != null)
            {
                // 유닛 UI
                m_kUnitUI = unit;

                uniticon.spriteName = unit.spriteName;
                _Name.text = unit.Name;
                lev.text = "Lv" + unit.lev;
                vital.text = ((int)(unit.VITAL + unit.VITAL_ADD + temp_ADDVITAL)).ToString();
                atk.text = ((int)(unit.ATK + unit.ATK_ADD + temp_ADDATK)).ToString();
                def.text = ((int)(unit.DEF + unit.DEF_ADD + temp_ADDDEF)).ToString();

                salary.text = CharactorUI.Get_Salary(unit).ToString();

                if (m_kTempAddPoint[currentIdx] <= 0)
                {
                    leftPoint.text = string.Empty;

                    vitial_add.gameObject.SetActiveRecursively(false);
                    atk_add.gameObject.SetActiveRecursively(false);
                    def_add.gameObject.SetActiveRecursively(false);
                }
                else
                {
                    leftPoint.text = string.Format(Localization.instance.Get("addpoint_LevelUpUnit"), m_kTempAddPoint[currentIdx]);
                    vitial_add.gameObject.SetActiveRecursively(true);
                    atk_add.gameObject.SetActiveRecursively(true);
                    def_add.gameObject.SetActiveRecursively(true);
                }

               
            }

            if (temp_ADDVITAL + temp_ADDATK + temp_ADDDEF > 0)
            {
                AddOptionObj.SetActiveRecursively(true);
            }
            else
            {
                AddOptionObj.SetActiveRecursively(false);
            }

        }
        else
        {
            OnClose();
        }
    }

    public void AddVital()
    {
        // Buttons are hidden at once; Rebuild_NoEffect shows them again only if points remain, so
        // spending the last point leaves them hidden.
        vitial_add.gameObject.SetActiveRecursively(false);
        atk_add.gameObject.SetActiveRecursively(false);
        def_add.gameObject.SetActiveRecursively(false);

        // Moves one point from unspent to pending; ADD_Cancel later returns the whole pending
        // total.
        m_kTempAddPoint[currentIdx]--;
        temp_ADDVITAL++;

        Rebuild_NoEffect();
    }
    public void AddATK()
    {
        vitial_add.gameObject.SetActiveRecursively(false);
        atk_add.gameObject.SetActiveRecursively(false);
        def_add.gameObject.SetActiveRecursively(false);

        m_kTempAddPoint[currentIdx]--;
        temp_ADDATK++;

        Rebuild_NoEffect();
    }

    public void AddDEF()
    {
        vitial_add.gameObject.SetActiveRecursively(false);
        atk_add.gameObject.SetActiveRecursively(false);
        def_add.gameObject.SetActiveRecursively(false);

        m_kTempAddPoint[currentIdx]--;
        temp_ADDDEF++;

        Rebuild_NoEffect();
    }

    /// <summary>
    /// Commits pending points into the unit's bonus fields, stores the remaining count as its
    /// addPoint, saves it, and stays on the same unit.
    /// </summary>
    public void ADD_Comfirm()
    {
        LevelUpUnitList[currentIdx].VITAL_ADD += temp_ADDVITAL;
        LevelUpUnitList[currentIdx].ATK_ADD += temp_ADDATK;
        LevelUpUnitList[currentIdx].DEF_ADD += temp_ADDDEF;

        LevelUpUnitList[currentIdx].addPoint = m_kTempAddPoint[currentIdx];

        temp_ADDVITAL = 0;
        temp_ADDATK = 0;
        temp_ADDDEF = 0;

        CharactorUI.Save_Unit(LevelUpUnitList[currentIdx]);

        Rebuild_NoEffect();
    }

    public void ADD_Cancel()
    {
        // Refunds all pending points; for example 2 vitality and 1 attack pending add 3 back to
        // the unspent count.
        m_kTempAddPoint[currentIdx] += (int)(temp_ADDVITAL + temp_ADDATK + temp_ADDDEF);

        temp_ADDVITAL = 0;
        temp_ADDATK = 0;
        temp_ADDDEF = 0;

        Rebuild_NoEffect();
    }

    /// <summary>
    /// Commits and saves like ADD_Comfirm, then either closes or moves to the next unit and redraws
    /// it with Rebuild.
    /// </summary>
    public void Confirm()
    {
        CharactorUI confirmedUnit = m_kUnitUI;

        // At the last index the commit is followed by closing; with 3 queued units, index 2 takes
        // this branch.
        if (currentIdx >= LevelUpUnitList.Count - 1)
        {
            LevelUpUnitList[currentIdx].VITAL_ADD += temp_ADDVITAL;
            LevelUpUnitList[currentIdx].ATK_ADD += temp_ADDATK;
            LevelUpUnitList[currentIdx].DEF_ADD += temp_ADDDEF;

            LevelUpUnitList[currentIdx].addPoint = m_kTempAddPoint[currentIdx];

            temp_ADDVITAL = 0;
            temp_ADDATK = 0;
            temp_ADDDEF = 0;

            CharactorUI.Save_Unit(LevelUpUnitList[currentIdx]);

            OnClose();
        }
        else
        {
            // Any exception while committing or drawing the next unit is caught here, so the
            // achievement check below still runs.
            try
            {
                LevelUpUnitList[currentIdx].VITAL_ADD += temp_ADDVITAL;
                LevelUpUnitList[currentIdx].ATK_ADD += temp_ADDATK;
                LevelUpUnitList[currentIdx].DEF_ADD += temp_ADDDEF;

                LevelUpUnitList[currentIdx].addPoint = m_kTempAddPoint[currentIdx];

                temp_ADDVITAL = 0;
                temp_ADDATK = 0;
                temp_ADDDEF = 0;

                CharactorUI.Save_Unit(LevelUpUnitList[currentIdx]);

                currentIdx++;

                if (SoundManager.instance != null)
                {
                    // Stops the previous unit's sound before Rebuild may start it again.
                    SoundManager.instance.StopSEAudio();
                }

                Rebuild();
            }
            catch (System.Exception)
            {
            }
        }

        // confirmedUnit holds the unit shown before advancing, so the level 40 check applies to
        // the unit just confirmed.
        if (confirmedUnit.lev >= 40)
        {
            // Slot 29 of the achievement values is bumped and saved, then the MasterSoldier
            // achievement is re-evaluated.
            PlayerData.instance.Achivement_value[29]++;
            PlayerData.instance.Save_Achvmnt_MasterSoldier_NET();

            PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.MasterSoldier);
        }
    }

    /// <summary>
    /// Stops sound, removes the effect, saves the ready slot over the network or locally depending
    /// on bNetworkPlayerData, refreshes the notice list, clears levelupUnitmode and hides the
    /// panel.
    /// </summary>
    public void OnClose()
    {
        if (SoundManager.instance != null)
        {
            SoundManager.instance.StopSEAudio();
        }

        if (currentEffect != null)
            NGUITools.Destroy(currentEffect);

        // Character Save
        if (GameMain.instance.bNetworkPlayerData == true)
            PlayerData.instance.Save_ReadySlot_NET();
        else
            PlayerData.instance.Save_ReadySlot();

        if (NoticeListManagerMain.instance != null)
        {
            NoticeListManagerMain.instance.Check_AbleExamUnit();
        }

        // While the party screen is active, its PartyAct under Knight Root/UI is rebuilt so it
        // shows the updated units.
        if (PlayerData.instance.partyActMode)
        {
            if (PlayerData.instance.SubUI == null)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }

            GameObject myKnight_Obj = Singleton<SceneManager>.Instance.GetScene("Knight Root");

            PartyAct myKnight = myKnight_Obj.transform.Find("UI").GetComponent<PartyAct>();

            if (myKnight == null)
            {
                Debug.LogError("Not Found Node : Knight Root/UI");
            }

            myKnight.Rebuild();
        }

        PlayerData.instance.levelupUnitmode = false;

        this.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Close and back requests end in the same OnClose path.
    /// </summary>
    public void CloseOrBack_SendMessage()
    {
        OnClose();
    }

    /// <summary>
    /// Supplies the panel root for IpanelDepthManager.
    /// </summary>
    public GameObject GetGameobject()
    {
        return this.gameObject;
    }
}
