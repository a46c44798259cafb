/*
 * Builds the paged unit-picking list for the machine screen and drives what its slots show. Each
 * Sort_Unit variant fills minions with the five party blocks first, as 5-entry runs of units or
 * null gaps, then appends bench units from the highest level down, and finishes by calling
 * Rebuild. Rebuild maps currentPage onto a window of Slots, marks the slots whose unit matches
 * Select1Unit or Select2Unit, and shows or hides the party mission badge. Up and Down move
 * currentPage with wrap-around. SelectUnit hands a clicked unit to machine according to its mode
 * flags and then re-sorts the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shares its selection and mode state with machine. It reads expMode, mixMode, starMode and the
/// isSetUnit flags, and OnBack writes all of them back to false.
/// </summary>
public class MachineUnitManger : MonoBehaviour 
{
	public Machine machine;

	/// <summary>
	/// Flat list shown page by page. Null entries are kept on purpose so that an occupied party
	/// block keeps all five of its positions, and passing a null to a slot's Set hides that slot.
	/// </summary>
	private List<CharactorUI> minions = new List<CharactorUI>();
    /// <summary>
    /// Their count is the page size: page p shows minions from p * Slots.Count onward.
    /// </summary>
    public List<MachineUnitSlot> Slots = new List<MachineUnitSlot>();

	/// <summary>
	/// Index of the page Rebuild renders. Up and Down keep it within the pages that have entries.
	/// </summary>
	public int currentPage;
    /// <summary>
    /// Set by Rebuild to either currentPage or -1. Only a value from 0 to 4 makes the mission badge
    /// appear.
    /// </summary>
    public int partyidx = 0;

	/// <summary>
	/// Units already chosen on machine. Rebuild matches them to list entries by WholeIdx, not by
	/// reference, and dims their slots.
	/// </summary>
	public CharactorUI Select1Unit;
	public CharactorUI Select2Unit;

    public AudioClip MachineUnitClick_Sound;
    public AudioClip MachineUnitClickArrow_Sound;

	public UISprite mission_partynum;
	public UISprite mission_icon;
	public UILabel mission_label;

    /// <summary>
    /// Captured in SelectUnit while machine.isSetUnit is false. On the second star-mode pick it is
    /// passed as the first unit to Set_Unit2_StarMixForMilitia.
    /// </summary>
    public CharactorUI m_starModeHeroUnit;
    
	/// <summary>
	/// Starts on the first page and rebuilds with no selection, so slots dimmed in an earlier
	/// session are cleared.
	/// </summary>
	public void OnOpen()
	{
		currentPage = 0;

		Sort_Unit();
	}

	/// <summary>
	/// Concatenates the members of PID_PARTY1 through PID_PARTY5 in that order. The sort loops look
	/// units up by idx, so this order does not decide where they appear.
	/// </summary>
	public List<CharactorUI> Find_ReadyUnit()
	{
		List<CharactorUI> tempUnits = new List<CharactorUI>(); 

		tempUnits.Clear();

		foreach(CharactorUI ui in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY1).MYTEAMDATA)
		{
			tempUnits.Add(ui);
		}

		foreach(CharactorUI ui in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY2).MYTEAMDATA)
		{
			tempUnits.Add(ui);
		}

		foreach(CharactorUI ui in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY3).MYTEAMDATA)
		{
			tempUnits.Add(ui);
		}

		foreach(CharactorUI ui in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY4).MYTEAMDATA)
		{
			tempUnits.Add(ui);
		}

		foreach(CharactorUI ui in PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_PARTY5).MYTEAMDATA)
		{
			tempUnits.Add(ui);
		}
		
		return tempUnits;
	}

	/// <summary>
	/// Returns the bench's MYTEAMDATA, which PartyGroup builds anew on every read, so callers get
	/// a copy and changes they make leave the bench data whole.
	/// </summary>
	public List<CharactorUI> Find_HaveUnit()
	{
		List<CharactorUI> tempUnits = new List<CharactorUI>(); 
		
		tempUnits.Clear();

        tempUnits = PlayerData.instance._PartyManager.GetPartyByID(EPartyID.PID_BENCH).MYTEAMDATA;

		return tempUnits;
	}

    /// <summary>
    /// Reports whether party block index holds any unit by testing whether some ready unit's idx
    /// lies between index*5 and index*5+4. For index 2 that range is idx 10 to 14. The ready list
    /// is rebuilt on each call, and the sort loops and Rebuild call this many times per pass.
    /// </summary>
    public bool AbleUnit_InParty(int index)
    {
        List<CharactorUI> tempUnits = new List<CharactorUI>(Find_ReadyUnit());

        for (int i = 0; i < tempUnits.Count; i++)
        {
            if (tempUnits[i].idx == (index * 5))
            {
                return true;
            }
            else if(tempUnits[i].idx == (index * 5 + 1))
            {
                return true;
            }
            else if(tempUnits[i].idx == (index * 5 + 2))
            {
                return true;
            }
            else if(tempUnits[i].idx == (index * 5 + 3))
            {
                return true;
            }
            else if (tempUnits[i].idx == (index * 5 + 4))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Rebuilds the list for enhance mode with removeUI as the only selection. Unlike the two- and
    /// one-plus-bool-argument Sort_Unit overloads, it does not consult Can_PartyWork, so parties
    /// out on work still list their units.
    /// </summary>
    public void Sort_Unit_Mix(CharactorUI removeUI)
    {
        minions.Clear();

        Select1Unit = null;
        Select2Unit = null;

        // The unit being enhanced. Rebuild dims its slot so OnClick ignores it.
        Select1Unit = removeUI;

        List<CharactorUI> tempUnits = Find_ReadyUnit();

        // Walks all 25 party positions. Each party owns one 5-wide block, and total_idx / 5 picks
        // the branch.
        int total_idx = 0;

        while (total_idx < 25)
        {
            if (total_idx >= 0 && total_idx < 5)
            {
                // An occupied party adds exactly five entries: for each position, the unit whose
                // idx equals it, or null when the position is empty. An empty party adds nothing,
                // so later parties move up the list.
                if(AbleUnit_InParty(0))
                {
                    // Sentinel for the not-found case. Its C_NONE id sends the position to the
                    // null branch below.
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                    0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    // A unit that is found but whose own unitID is C_NONE is also replaced by
                    // null.
                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    // This repeats the test that just failed, so for an empty party the position
                    // is only skipped.
                    if (AbleUnit_InParty(0))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 5 && total_idx < 10)
            {
                if (AbleUnit_InParty(1))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(1))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 10 && total_idx < 15)
            {
                if (AbleUnit_InParty(2))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(2))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 15 && total_idx < 20)
            {
                if (AbleUnit_InParty(3))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(3))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 20 && total_idx < 25)
            {
                if (AbleUnit_InParty(4))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(4))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
        }

        // The ready list is no longer needed, and the variable is reused for the bench.
        tempUnits.Clear();

        // From here tempUnits is a copy of the bench list. The Remove calls below leave the bench
        // itself whole.
        tempUnits = Find_HaveUnit();

        // Selection sort by level. Each pass takes the highest lev, with ties going to the entry
        // found last, and removes it, so the loop runs once per bench unit. Example: levels 12a,
        // 30, 12b, 5 are taken as 30, 12b, 12a, 5. Once the 30 is dropped by the level test below,
        // they are appended as 12b, 12a, 5.
        while (tempUnits.Count > 0)
        {
            CharactorUI temp = null;

            for (int i = 0; i < tempUnits.Count; i++)
            {
                if (temp == null)
                {
                    temp = tempUnits[i];
                    continue;
                }

                if (temp.lev <= tempUnits[i].lev)
                {
                    temp = tempUnits[i];

                    continue;
                }
            }

            // Units at level 30 or above are left out of the enhance list.
            if (temp.lev < 30)
            {
                minions.Add(temp);
            }

            tempUnits.Remove(temp);
        }

        // Renders the current page with the new list and selection.
        Rebuild();
    }

	/// <summary>
	/// Rebuilds the list after a first pick in mix or star mode, marking removeUI as selected. A
	/// party block also needs Can_PartyWork on the notice list. An occupied party that fails that
	/// test keeps its five positions, but all of them are null, so its page shows no units and
	/// Rebuild shows the party's mission instead.
	/// </summary>
	public void Sort_Unit(CharactorUI removeUI, bool _isStarMode)
	{
		minions.Clear();
		
		Select1Unit = null;
		Select2Unit = null;

		Select1Unit = removeUI;
                
		List<CharactorUI> tempUnits = Find_ReadyUnit();

        int total_idx = 0;

        while (total_idx < 25)
        {
            if (total_idx >= 0 && total_idx < 5)
            {
                // Both tests must pass for the party's units to be listed.
                if (AbleUnit_InParty(0) && NoticeListManager.instance.noticLists.Can_PartyWork(0))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                    0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    // Reached either for a party that has units but cannot work, or for an empty
                    // party. Only the first case adds null entries.
                    if (AbleUnit_InParty(0))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 5 && total_idx < 10)
            {
                if (AbleUnit_InParty(1) && NoticeListManager.instance.noticLists.Can_PartyWork(1))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(1))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 10 && total_idx < 15)
            {
                if (AbleUnit_InParty(2) && NoticeListManager.instance.noticLists.Can_PartyWork(2))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(2))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 15 && total_idx < 20)
            {
                if (AbleUnit_InParty(3) && NoticeListManager.instance.noticLists.Can_PartyWork(3))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(3))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 20 && total_idx < 25)
            {
                if (AbleUnit_InParty(4) && NoticeListManager.instance.noticLists.Can_PartyWork(4))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(4))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
        }

        tempUnits.Clear();

        // As in Sort_Unit_Mix, this is a copy of the bench list and gets emptied by the loop below.
        tempUnits = Find_HaveUnit();

        // Same level-ordered pick as in Sort_Unit_Mix.
        while (tempUnits.Count > 0)
        {
            CharactorUI temp = null;
		
            for (int i = 0; i < tempUnits.Count; i++)
            {
                if (temp == null)
                {
                    temp = tempUnits[i];
                    continue;
                }

                if (temp.lev <= tempUnits[i].lev)
                {                    
                    temp = tempUnits[i];
                    continue;
                }
            }

            // In star mode every bench unit is listed, whatever its level. Otherwise the level-30
            // cut applies, as in Sort_Unit_Mix.
            if (_isStarMode)
            {
                minions.Add(temp);
            }
            else
            {
                if (temp.lev < 30)
                {
                    minions.Add(temp);
                }
            }

            tempUnits.Remove(temp);
        }

        Rebuild();
    }

	/// <summary>
	/// Rebuilds after the second mix pick so that both chosen units show as selected. Party
	/// handling matches the overload above, including the Can_PartyWork test, and the bench keeps
	/// only units below level 30.
	/// </summary>
	public void Sort_Unit(CharactorUI removeUI1, CharactorUI removeUI2)
	{
		Select1Unit = null;
		Select2Unit = null;

		Select1Unit = removeUI1;
		Select2Unit = removeUI2;

		minions.Clear();

		List<CharactorUI> tempUnits = Find_ReadyUnit();

        int total_idx = 0;

        while (total_idx < 25)
        {
            if (total_idx >= 0 && total_idx < 5)
            {
                // Same gate as the earlier overload: a party with units that cannot work turns
                // into five null positions.
                if (AbleUnit_InParty(0) && NoticeListManager.instance.noticLists.Can_PartyWork(0))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                    0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(0))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 5 && total_idx < 10)
            {
                if (AbleUnit_InParty(1) && NoticeListManager.instance.noticLists.Can_PartyWork(1))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(1))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 10 && total_idx < 15)
            {
                if (AbleUnit_InParty(2) && NoticeListManager.instance.noticLists.Can_PartyWork(2))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(2))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 15 && total_idx < 20)
            {
                if (AbleUnit_InParty(3) && NoticeListManager.instance.noticLists.Can_PartyWork(3))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(3))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 20 && total_idx < 25)
            {
                if (AbleUnit_InParty(4) && NoticeListManager.instance.noticLists.Can_PartyWork(4))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(4))
                    {
                        total_idx++;
                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
        }

        tempUnits.Clear();

        tempUnits = Find_HaveUnit();

        // Level-ordered pick as before. Here the removal is written in both branches of the test
        // below.
        while (tempUnits.Count > 0)
        {
            CharactorUI temp = null;

            for (int i = 0; i < tempUnits.Count; i++)
            {
                if (temp == null)
                {
                    temp = tempUnits[i];
                    continue;
                }
  
                if (temp.lev <= tempUnits[i].lev)
                {
                    temp = tempUnits[i];
                    continue;
                }                               
            }

            // Both branches remove the chosen entry, and only units below level 30 are added.
            if (temp != null)
            {                
                if (temp.lev < 30)
                {
                    minions.Add(temp);
                    tempUnits.Remove(temp);
                }
                else
                {
                    tempUnits.Remove(temp);
                }
            }
        }

        Rebuild();
	}

	/// <summary>
	/// Rebuilds with no selected unit; OnOpen calls it. Party blocks are filled as in
	/// Sort_Unit_Mix, without the Can_PartyWork test, and the bench keeps units below level 30.
	/// </summary>
	public void Sort_Unit()
	{
		Select1Unit = null;
		Select2Unit = null;

		minions.Clear();
		
		List<CharactorUI> tempUnits  = Find_ReadyUnit();
		
        int total_idx = 0;

        while (total_idx < 25)
        {
            if (total_idx >= 0 && total_idx < 5)
            {
                if (AbleUnit_InParty(0))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                    0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(0))
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 5 && total_idx < 10)
            {
                if (AbleUnit_InParty(1))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(1))
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 10 && total_idx < 15)
            {
                if (AbleUnit_InParty(2))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(2))
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 15 && total_idx < 20)
            {
                if (AbleUnit_InParty(3))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(3))
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
            else if (total_idx >= 20 && total_idx < 25)
            {
                if (AbleUnit_InParty(4))
                {
                    CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
                                                       0, 0, false, -1);

                    for (int i = 0; i < tempUnits.Count; i++)
                    {
                        if (tempUnits[i].idx == total_idx)
                        {
                            temp = tempUnits[i];
                            break;
                        }
                    }

                    if (temp.unitID != EUnitID.C_NONE)
                    {
                        total_idx++;
                        minions.Add(temp);
                    }
                    else
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                }
                else
                {
                    if (AbleUnit_InParty(4))
                    {
                        total_idx++;

                        minions.Add(null);
                    }
                    else
                    {
                        total_idx++;
                    }
                }
            }
        }


        tempUnits.Clear();

        tempUnits = Find_HaveUnit();

        while (tempUnits.Count > 0)
        {
            // Starts from a C_NONE sentinel rather than null. The first bench entry replaces it
            // only when that entry's lev is at least the sentinel's.
            CharactorUI temp = new CharactorUI(-1, EUnitID.C_NONE, Rarity.Common,
            0, 0, false, -1);

            for (int i = 0; i < tempUnits.Count; i++)
            {
                if (temp.lev <= tempUnits[i].lev)
                {
                    temp = tempUnits[i];

                    continue;
                }
            }

            if (temp.lev < 30)
            {
                minions.Add(temp);
            }
            tempUnits.Remove(temp);
        }

		Rebuild();
	}

	/// <summary>
	/// Renders the current page from minions and sets the mission badge. It must run after minions,
	/// currentPage or the selections change, which is why the sort methods, Up and Down all end
	/// with it.
	/// </summary>
	public void Rebuild()
	{
        // Stays -1 unless one of the page regions below finds a match.
        partyidx = -1;

        #region 0 page
        // Together, the page regions set partyidx to currentPage when any party from currentPage
        // up to 4 has a unit. Example: on page 1 with units only in party 3, partyidx becomes 1.
        // On page 5 or later it stays -1.
        if (AbleUnit_InParty(0) && currentPage == 0)
        {
            partyidx = 0;
        }
        else if(AbleUnit_InParty(1) && currentPage == 0)
        {
            partyidx = 0;
        }
        else if(AbleUnit_InParty(2) && currentPage == 0)
        {
            partyidx = 0;
        }
        else if(AbleUnit_InParty(3) && currentPage == 0)
        {
            partyidx = 0;
        }
        else if (AbleUnit_InParty(4) && currentPage == 0)
        {
            partyidx = 0;
        }
        #endregion

        #region 1 page
        if(AbleUnit_InParty(1) && currentPage == 1)
        {
            partyidx = 1;
        }
        else if(AbleUnit_InParty(2) && currentPage == 1)
        {
            partyidx = 1;
        }
        else if(AbleUnit_InParty(3) && currentPage == 1)
        {
            partyidx = 1;
        }
        else if (AbleUnit_InParty(4) && currentPage == 1)
        {
            partyidx = 1;
        }

        #endregion

        #region 2 page
        if(AbleUnit_InParty(2) && currentPage == 2)
        {
            partyidx = 2;
        }
        else if(AbleUnit_InParty(3) && currentPage == 2)
        {
            partyidx = 2;
        }
        else if (AbleUnit_InParty(4) && currentPage == 2)
        {
            partyidx = 2;
        }
        #endregion

        #region 3 page
        if(AbleUnit_InParty(3) && currentPage == 3)
        {
            partyidx = 3;
        }
        else if (AbleUnit_InParty(4) && currentPage == 3)
        {
            partyidx = 3;
        }
        #endregion

        #region 4 page
        if (AbleUnit_InParty(4) && currentPage == 4)
        {
            partyidx = 4;
        }
        #endregion
         
        // Stays true when every slot on this page gets null or lies past the end of minions.
        bool noreadyInParty = true;

        for (int i = 0; i < Slots.Count; i++)
        {
            // Cleared first and set before Set is called, because Set reads bselect to dim the
            // icon.
            Slots[i].bselect = false;

            // Example: with 5 slots, page 2 shows minions 10 to 14.
            int cur = currentPage * Slots.Count + i;

            // cur can pass the end of the list when the last page is only partly filled.
            if (minions.Count > cur)
            {
                CharactorUI unit = minions[cur];

                if (unit != null)
                {
                    noreadyInParty = false;

                    // Both branches mark the same way: a slot is selected when its unit's WholeIdx
                    // equals the WholeIdx of either selection.
                    if (machine.starMode)
                    {
                        if (Select1Unit != null)
                        {
                            if (Select1Unit.WholeIdx == unit.WholeIdx)
                            {
                                Slots[i].bselect = true;
                            }
                        }

                        if (Select2Unit != null)
                        {
                            if (Select2Unit.WholeIdx == unit.WholeIdx)
                            {
                                Slots[i].bselect = true;
                            }
                        }
                    }
                    else
                    {
                        if (Select1Unit != null)
                        {
                            if (Select1Unit.WholeIdx == unit.WholeIdx)
                            {
                                Slots[i].bselect = true;
                            }
                        }

                        if (Select2Unit != null)
                        {
                            if (Select2Unit.WholeIdx == unit.WholeIdx)
                            {
                                Slots[i].bselect = true;
                            }
                        }
                    }
                }

                // A null entry hides the slot through Set.
                Slots[i].Set(unit);
            }
            else
            {
                // Slots past the end of the list are hidden too.
                Slots[i].Set(null);
            }
        }

        // The badge appears only for a page with no visible units. A party block filled with nulls
        // by the Can_PartyWork test is one such page.
        if (noreadyInParty && partyidx >= 0)
        {
            mission_partynum.alpha = 1.0f;

            switch (partyidx)
            {
                #region party num
                // partyidx values 0 to 4 map to team_icon_1 through team_icon_5.
                case 0: mission_partynum.spriteName = "team_icon_1"; break;
                case 1: mission_partynum.spriteName = "team_icon_2"; break;
                case 2: mission_partynum.spriteName = "team_icon_3"; break;
                case 3: mission_partynum.spriteName = "team_icon_4"; break;
                case 4: mission_partynum.spriteName = "team_icon_5"; break;
                #endregion
            }
            
            // partyidx is used directly as an index. When no party matched the page, this block is
            // skipped.
            PartyState state = (PartyState)PlayerData.instance.PartyslotStat[partyidx];

            // For a state other than Training, Explorer or Study, the icon and label are made
            // visible but keep their previous sprite and text.
            mission_icon.alpha = 1.0f;

            if (state == PartyState.Training)
            {
                mission_icon.spriteName = "training";
            }
            else if (state == PartyState.Explorer)
            {
                mission_icon.spriteName = "adventure";
            }
            else if (state == PartyState.Study)
            {
                mission_icon.spriteName = "study";
            }

            // The label text comes from a Localization key chosen per state.
            mission_label.alpha = 1.0f;

            if (state == PartyState.Training)
            {
                mission_label.text = Localization.instance.Get("machine_state_training");
            }
            else if (state == PartyState.Explorer)
            {
                mission_label.text = Localization.instance.Get("machine_state_explor");
            }
            else if (state == PartyState.Study)
            {
                mission_label.text = Localization.instance.Get("machine_state_study");
            }
        }
        else
        {
            // With no badge to show, all three mission widgets are made transparent.
            mission_partynum.alpha = 0;

            mission_icon.alpha = 0;

            mission_label.alpha = 0;
        }
    }

	/// <summary>
	/// Goes back one page, or wraps from page 0 to the last page that has entries.
	/// </summary>
	public void Up()
	{
        // The sound is skipped when no SoundManager exists, but paging still happens.
        if (SoundManager.instance != null)
        {
			SoundManager.instance.PlaySEAudioProcess( MachineUnitClickArrow_Sound, false );
        }

		if (currentPage == 0)
		{
			int cur = 0; 

			// Finds the largest page whose first entry exists. Example: 12 entries and 5 slots
			// pass 12 > 5 and 12 > 10, then stop at 12 > 15, giving page 2. With no entries the
			// page stays 0.
			while(true)
			{
				if (minions.Count > (cur+1) * Slots.Count)
				{
					cur++;
				}
				else
				{
					break;
				}
			}

			currentPage = cur;

			Rebuild();
		}
		else
		{
			currentPage--;
			Rebuild();
		}
	}

	public void Down()
	{
        if (SoundManager.instance != null)
        {
			SoundManager.instance.PlaySEAudioProcess( MachineUnitClickArrow_Sound, false );
        }

		// Advances only if the next page's first entry exists, and otherwise wraps to page 0.
		// Example: with 12 entries and 5 slots on page 2, the test 12 > 15 fails, so the page
		// becomes 0.
		if (minions.Count > (currentPage+1) * Slots.Count)
		{
			currentPage++;
			Rebuild();
		}
		else
		{
			currentPage = 0;
			Rebuild();
		}
	}

    /// <summary>
    /// Sets the third unit only once, because isSetUnit3 blocks repeat calls until OnBack clears
    /// it. Set_Unit3_StarMixStarPig runs before the stage index is stored.
    /// </summary>
    public void SelectUnitForStarPig(int _stageIdx)
    {
        if (machine.isSetUnit3 == false)
        {
            machine.Set_Unit3_StarMixStarPig();

            machine.GETSETStarPigStageIdx = _stageIdx;

            machine.isSetUnit3 = true;
        }
    }

	/// <summary>
	/// Called from MachineUnitSlot.OnClick for a slot that isn't already selected.
	/// </summary>
	public void SelectUnit(MachineUnitSlot targetUnitSlot)
	{
        // Clicks are ignored entirely while machine.canClose is false, including the sound.
        if( machine.canClose == false )
            return;

        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(MachineUnitClick_Sound, false);
        }
        
		#region Select
		CharactorUI targetUnit = targetUnitSlot.UnitUI;

        // Read before any mode branch runs, so it keeps the first unit picked. The second
        // star-mode pick passes that unit on.
        if (machine.isSetUnit == false)
        {
            m_starModeHeroUnit = targetUnit;
        }
				
		// The mode flags are checked one after another, not as alternatives, so every flag that is
		// set runs its branch.
		if (machine.expMode)
		{
            // Re-sorting first makes targetUnit the marked selection before machine takes it for
            // enhancing.
            Sort_Unit_Mix(targetUnit);

			machine.Set_Unit_Enhance(targetUnit);
		}

		if (machine.mixMode)
		{
			if (machine.isSetUnit == false)
			{
				machine.Set_Unit_Mix(targetUnit);
				Sort_Unit(targetUnit, false);
			}
			else
			{
                machine.Set_Unit2_Mix(targetUnit);
				// machine._selectUnit is passed as the first selection so that both picks stay
				// dimmed.
				Sort_Unit(machine._selectUnit, targetUnit);
			}
		}

		if (machine.starMode)
		{
			if (machine.isSetUnit == false)
			{
                machine.Set_Unit_StarMixForMilitia(targetUnit);
				// Passing true lets bench units of any level into the list for the second pick.
				Sort_Unit(targetUnit, true);
			}
			else
			{
				// After both star units are set, further clicks do nothing here, and the list is
				// not re-sorted after the second pick.
				if (machine.isSetUnit2 == false)
				{
					machine.Set_Unit2_StarMixForMilitia(m_starModeHeroUnit, targetUnit);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Leaves the unit picker: it clears every mode and pick flag on machine, closes whichever unit
	/// object managers exist, restores the mode-select view and hides this panel.
	/// </summary>
	public void OnBack()
	{
		machine.expMode = false;
		machine.mixMode = false;		
        machine.starMode = false;

        machine.isSetMode = false;

		machine.isSetUnit = false;
		machine.isSetUnit2 = false;
        machine.isSetUnit3 = false;

        if (machine.Unit_ObjMan != null)
        {
            machine.Unit_ObjMan.Close();
        }

        if (machine.Unit_ObjMan2 != null)
        {
            machine.Unit_ObjMan2.Close();
        }

        if (machine.Unit_ObjMan3 != null)
        {
            machine.Unit_ObjMan3.Close();
        }

		// Hides the mix block frame and the active button, and shows ModeSelect again.
		machine._BlockFrame_Mix.SetActiveRecursively(false);
		machine.ModeSelect.gameObject.SetActiveRecursively(true);
		machine.ActiveButton.SetActiveRecursively(false);

        machine.m_MachineStarPig.gameObject.SetActive(false);

        // The XP card and essence manager are reset here, and the essence frame is hidden.
        machine.ReSet_XpCard();

        machine.EssenceMan.OnClose();		
		machine._BlockFrame_Essence.SetActiveRecursively(false);

		machine._DescObj.SetActiveRecursively(true);

		// Deactivating this object hides the whole picker. CheckStarPigMenuActive runs last, after
		// the flags are cleared.
		this.gameObject.SetActiveRecursively(false);

        machine.CheckStarPigMenuActive();
	}
}
