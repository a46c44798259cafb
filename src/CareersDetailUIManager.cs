/*
 * Fills a career detail panel for one unit. Set stores the unit and runs the three Check_ methods,
 * which append its combos, equipment and skills to the public lists from fixed per-unit tables. It
 * then copies the unit's available careers from the career database to choose which promotion
 * views to show, and calls Rebuild to write localized text into the labels. Rebuild reads only
 * UnitID and the three lists, so it can be rerun to refresh text without rebuilding them. The
 * Check_ methods only append, so ReSet (which OnClose calls) must run between two Set calls, or
 * old entries stay and appear twice.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity component that holds one unit's state between Set and OnClose; the labels and child views
/// are wired in the inspector, and the lists are its working data.
/// </summary>
public class CareersDetailUIManager : MonoBehaviour, IpanelDepthManager
{
	/// <summary>
	/// Unit whose details are shown. Set assigns it and ReSet returns it to C_NONE. Rebuild casts
	/// it to UnitID and uses the enum name as the base localization key for the name, description
	/// and stat lines.
	/// </summary>
	public EUnitID UnitID;

	/// <summary>
	/// Rebuild writes every one of these labels without a null check, except _ParagonSkillDesc, so
	/// each must be assigned before Set or Rebuild runs.
	/// </summary>
	public UILabel _Name;
    public UILabel _DetailDesc;
    public UILabel _ComboDesc;
    public UILabel _ATKDesc;
    public UILabel _DefDesc;
    public UILabel _MovDesc;
    public UILabel _EquipDesc;
    public UILabel _SkillDesc;
    /// <summary>
    /// Optional. Rebuild null-checks it, and when it is unassigned the whole paragon branch is
    /// skipped. The enum name then keeps its prefix, and the name gets no localized paragon prefix.
    /// </summary>
    public UILabel _ParagonSkillDesc;

    /// <summary>
    /// Two alternative promotion sections. Set first turns both on, then hides whichever one the
    /// number of available careers rules out.
    /// </summary>
    public GameObject End_ClassUPDesc;
    public GameObject NotEnd_ClassUPDesc;

    /// <summary>
    /// Child views for the next careers. With two available careers each view shows one; with a
    /// single non-paragon career only Left is used.
    /// </summary>
    public CareersDetailUI NotEnd_ClassUP_Left;
    public CareersDetailUI NotEnd_ClassUP_Right;

    /// <summary>
    /// Optional separator between the two career choices. Every access is null-checked, and it is
    /// hidden only in the single-career case.
    /// </summary>
    public UILabel Label_Or; 

    /// <summary>
    /// Combo entries for UnitID, appended by Check_ClassCombo during Set and joined by Rebuild in
    /// list order. ReSet empties this list and the two below.
    /// </summary>
    public List<ClassComboID> ClassComboIDList = new List<ClassComboID>();
    /// <summary>
    /// Equipment entries from Check_ClassItemID. Rebuild uses each item's enum name directly as its
    /// localization key.
    /// </summary>
    public List<ItemID> AddItemIDList = new List<ItemID>();
    /// <summary>
    /// Skill entries from Check_ClassSkillData. Each carries a skill ID and a type, and the type
    /// decides which suffix Rebuild appends to the skill name.
    /// </summary>
    public List<ClassSkillData> AddSkillDataList = new List<ClassSkillData>();

	/// <summary>
	/// Clears the per-unit state so the next Set starts from empty lists. Label texts and child
	/// views are left as they are until the next Set and Rebuild overwrite them.
	/// </summary>
	public void ReSet()
	{
		UnitID = EUnitID.C_NONE;
		this.ClassComboIDList.Clear();
		this.AddItemIDList.Clear();
		this.AddSkillDataList.Clear();
	}

    /// <summary>
    /// Returns true when the enum's numeric value lies in the inclusive range 91 to 126, so 91 and
    /// 126 pass while 90 and 127 do not. Set uses it to choose the single-career layout, and
    /// Rebuild uses it to strip the name prefix and show the extra description. Moving an enum
    /// value into or out of this range therefore changes both methods.
    /// </summary>
    public bool CheckParagonUnit(EUnitID _unit)
    {
        if ((int)(_unit) >= 91 && (int)(_unit) <= 126)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Builds the whole panel for one unit: it fills the three lists, chooses the promotion layout,
    /// then writes the text. The lists are appended to, not replaced, so a reused panel needs ReSet
    /// or OnClose before this call.
    /// </summary>
    public void Set(EUnitID _UnitID)
    {
        UnitID = _UnitID;

        // These must run before the Rebuild call at the end, because Rebuild only formats what
        // they put in the lists.
        Check_ClassCombo(UnitID);
        Check_ClassItemID(UnitID);
        Check_ClassSkillData(UnitID);

        // Copies this unit's available careers into a new list. The enum casts map a unit to the
        // member with the same underlying number in the other unit enum. The list's count alone
        // picks the branch below.
        List<UnitID> tempUnitID = new List<UnitID>(PlayerData.instance.careersDB.GetCareersData((UnitID)UnitID).availableCareers);
        // Everything is switched on first so each branch only has to hide what it does not use.
        // Without this step, objects hidden by an earlier Set would stay hidden for the next unit.
        End_ClassUPDesc.gameObject.SetActive(true);
        NotEnd_ClassUPDesc.gameObject.SetActive(true);
        NotEnd_ClassUP_Left.gameObject.SetActive(true);
        NotEnd_ClassUP_Right.gameObject.SetActive(true);

        // The separator is optional, so it is shown here only when assigned.
        if (Label_Or != null)
        {
            Label_Or.gameObject.SetActive(true);
        }

        // Two choices: the end section is hidden, and each child view shows one career in list
        // order. For example, careers [A, B] put A on the left and B on the right, with the
        // separator left visible between them.
        if (tempUnitID.Count == 2)
        {
            End_ClassUPDesc.gameObject.SetActive(false);
            NotEnd_ClassUPDesc.gameObject.SetActive(true);

            NotEnd_ClassUP_Left.Set((EUnitID)tempUnitID[0]);
            NotEnd_ClassUP_Right.Set((EUnitID)tempUnitID[1]);
        }
        else if (tempUnitID.Count == 1)
        {
            // Single career: both child views and the separator are hidden first. The branch below
            // then either shows the end section or brings back the left view alone.
            NotEnd_ClassUP_Left.gameObject.SetActive(false);
            NotEnd_ClassUP_Right.gameObject.SetActive(false);

            if (Label_Or != null)
            {
                Label_Or.gameObject.SetActive(false);
            }


            // Within the CheckParagonUnit range, the end section replaces the promotion section,
            // and the left view is given UnitID itself rather than the listed career.
            if (CheckParagonUnit(UnitID))
            {
                NotEnd_ClassUPDesc.gameObject.SetActive(false);
                End_ClassUPDesc.gameObject.SetActive(true);

                NotEnd_ClassUP_Left.Set(UnitID);
            }
            else
            {
                // Otherwise the left view is reactivated to show the one listed career. The
                // promotion section is still active from the switch-on above, and the right view
                // and separator stay hidden.
                End_ClassUPDesc.gameObject.SetActive(false);
                NotEnd_ClassUP_Left.gameObject.SetActive(true);
                NotEnd_ClassUP_Left.Set((EUnitID)tempUnitID[0]);
            }


        }
        else
        {
            // No available careers, or any count other than one or two: only the end section is
            // shown, and neither child view is given a unit.
            End_ClassUPDesc.gameObject.SetActive(true);
            NotEnd_ClassUPDesc.gameObject.SetActive(false);
        }
        // Text is written last, after the three lists are filled and the layout is chosen.
        Rebuild();
    }
	
	/// <summary>
	/// Writes every label from UnitID and the three lists. Each list line is a localized label plus
	/// " : ", followed by the entries joined with "/ ", or by "-" when the list is empty. Calling
	/// it alone refreshes text from the current lists without deriving them again.
	/// </summary>
	public void Rebuild()
	{
        // Stays empty for non-paragon units, so their name is just the localized Id.
        string prefix = string.Empty;
        // Base localization key: the enum name of the unit after casting to UnitID. The detail,
        // ATK, DEF and MOV keys below all append suffixes to it.
        string Id = ((UnitID)UnitID).ToString();
        if(_ParagonSkillDesc != null)
        {
            // Hidden first, so a previous paragon unit's description does not remain visible when
            // a normal unit is shown.
            _ParagonSkillDesc.gameObject.SetActive(false);

            if (CheckParagonUnit(UnitID))
            {
                string paragon = "paragon_";
                // Drops the first eight characters, the length of "paragon_", so a name such as
                // "paragon_X" becomes "X" and the keys below resolve to the entries for "X". This
                // relies on the enum name starting with that prefix; a name shorter than eight
                // characters makes Remove throw ArgumentOutOfRangeException.
                Id = Id.Remove(0, paragon.Length);
                // The localized word for the "Paragon" key plus one space goes in front of the
                // name.
                prefix = Localization.instance.Get("Paragon") + " ";
                _ParagonSkillDesc.gameObject.SetActive(true);
                // The key is rebuilt from the prefix and the stripped Id, so it equals the full
                // enum name followed by "_desc".
                _ParagonSkillDesc.text = Localization.instance.Get(paragon + Id + "_desc");
            }
        }

        // In the paragon example, the name becomes the localized "Paragon", a space, then the
        // localized text for "X".
        _Name.text = prefix + Localization.instance.Get(Id);
		// Id is already a string, so ToString returns the same value here.
		_DetailDesc.text = Localization.instance.Get(Id.ToString() + "_detail_desc");
		
		// The label and " : " come first; the combo names are appended after them.
		_ComboDesc.text = Localization.instance.Get("Combo_Label_DetailDesc") + " : ";
		
		// An empty list shows "-". The loop below then does nothing, so the dash is the only
		// entry.
		if(ClassComboIDList.Count == 0)
		{
			_ComboDesc.text += "-";
		}
		
		// The first entry is appended directly, and each later one is preceded by "/ ". Keys are
		// the combo enum name plus "_Name". For C_HASTATI, whose list is SwordFormation,
		// SupportingFire, Testudo, the text becomes the label, " : ", SwordFormation's name, "/ ",
		// SupportingFire's name, "/ ", then Testudo's name.
		for(int i = 0; i < ClassComboIDList.Count; i++)
		{
			if(i == 0)
			{
                _ComboDesc.text += (Localization.instance.Get(ClassComboIDList[i].ToString() + "_Name"));
            }
			else
			{
				_ComboDesc.text = _ComboDesc.text + "/ " + (Localization.instance.Get(ClassComboIDList[i].ToString() + "_Name"));
            }
		}
		
		// The stat lines use the base Id with fixed suffixes, so a paragon unit reads them from
		// the stripped Id's entries.
		_ATKDesc.text = Localization.instance.Get("ATK_Label_DetailDesc") + " : " + Localization.instance.Get(Id + "_ATK_desc");
		_DefDesc.text = Localization.instance.Get("DEF_Label_DetailDesc") + " : " + Localization.instance.Get(Id + "_DEF_desc");
		_MovDesc.text = Localization.instance.Get("MOV_Label_DetailDesc") + " : " + Localization.instance.Get(Id + "_MOV_desc");
	
		// Same join rule as for combos, but item keys are the bare item enum names with no suffix.
		_EquipDesc.text = Localization.instance.Get("Equip_Label_DetailDesc") + " : ";
		
		if(AddItemIDList.Count == 0)
		{
			_EquipDesc.text += "-";
        }
		
		// The swordsman line, which holds sword and boots, gives the label, " : ", the localized
		// sword, "/ ", then the localized boots.
		for(int i = 0; i < AddItemIDList.Count; i++)
		{
			if(i == 0)
			{
				_EquipDesc.text += (Localization.instance.Get(AddItemIDList[i].ToString()));
            }
			else
			{
				_EquipDesc.text = _EquipDesc.text + "/ " + (Localization.instance.Get(AddItemIDList[i].ToString()));
			}
		}
		
		// Skills use the same join with a type-dependent suffix. None adds nothing, Add appends
		// the localized ADDSkill label, and Upgrade appends the localized UpgradeSkill label right
		// after the skill name with no space.
		_SkillDesc.text = Localization.instance.Get("Skill_Label_DetailDesc") + " : ";
		
		if(AddSkillDataList.Count == 0)
		{
			_SkillDesc.text += "-";
        }

		for(int i = 0; i < AddSkillDataList.Count; i++)
		{
			if(i == 0)
			{
				// An entry whose Type is none of the three adds nothing, not even a separator.
				if(AddSkillDataList[i].Type == ClassSkillDataType.None)
				{
					_SkillDesc.text += (Localization.instance.Get(AddSkillDataList[i].skillID.ToString()));
				}
				else if(AddSkillDataList[i].Type == ClassSkillDataType.Add)
				{
					_SkillDesc.text += (Localization.instance.Get(AddSkillDataList[i].skillID.ToString()) + Localization.instance.Get("ADDSkill_Label_DetailDesc"));
				}
				else if(AddSkillDataList[i].Type == ClassSkillDataType.Upgrade)
				{
					_SkillDesc.text += (Localization.instance.Get(AddSkillDataList[i].skillID.ToString()) + Localization.instance.Get("UpgradeSkill_Label_DetailDesc"));
				}
			}
			else
			{
				// Check_ClassSkillData adds at most one entry per call, so this branch only runs
				// when the public list holds more. For example, after two Set calls with no ReSet,
				// an Add skill followed by an Upgrade skill reads as name1, the ADDSkill label, "/
				// ", name2, then the UpgradeSkill label.
				if(AddSkillDataList[i].Type == ClassSkillDataType.None)
				{
					_SkillDesc.text = _SkillDesc.text + "/ " + (Localization.instance.Get(AddSkillDataList[i].skillID.ToString()));
				}
				else if(AddSkillDataList[i].Type == ClassSkillDataType.Add)
				{
					_SkillDesc.text = _SkillDesc.text + "/ " + (Localization.instance.Get(AddSkillDataList[i].skillID.ToString()) + Localization.instance.Get("ADDSkill_Label_DetailDesc"));
				}
				else if(AddSkillDataList[i].Type == ClassSkillDataType.Upgrade)
				{
					_SkillDesc.text = _SkillDesc.text + "/ " + (Localization.instance.Get(AddSkillDataList[i].skillID.ToString()) + Localization.instance.Get("UpgradeSkill_Label_DetailDesc"));
				}
			}
		}
	}
	
	/// <summary>
	/// Adds each combo whose unit list contains the unit. The blocks are independent ifs, not
	/// else-ifs, so one unit can collect several combos in block order. C_HASTATI gets
	/// SwordFormation, SupportingFire and Testudo, and C_PIRATESWORDSMAN gets SwordFormation and
	/// VorpalBlade. Elementalists and any unit in no list get none, so Rebuild shows "-".
	/// </summary>
	private void Check_ClassCombo(EUnitID _UnitID)
	{
        if (_UnitID == EUnitID.M_SWORDSMAN ||
            _UnitID == EUnitID.C_SWORDSMAN ||
            _UnitID == EUnitID.C_DESTROYER ||
            _UnitID == EUnitID.C_DEMOLISHER ||
            _UnitID == EUnitID.P_DEMOLISHER ||
            _UnitID == EUnitID.C_BERSERKER ||
            _UnitID == EUnitID.P_BERSERKER ||
            _UnitID == EUnitID.C_WARRIOR ||
            _UnitID == EUnitID.C_SWORDMASTER ||
            _UnitID == EUnitID.P_SWORDMASTER ||
            _UnitID == EUnitID.C_SWORDDANCER ||
            _UnitID == EUnitID.P_SWORDDANCER ||
            _UnitID == EUnitID.C_HASTATI ||
            _UnitID == EUnitID.P_HASTATI ||
            _UnitID == EUnitID.C_PIRATESWORDSMAN ||
            _UnitID == EUnitID.P_PIRATESWORDSMAN ||
            _UnitID == EUnitID.C_Bandit_SWORDSMAN  ||
            _UnitID == EUnitID.C_Rebel_SWORDSMAN
            || _UnitID == EUnitID.C_Rebel_DESTROYER
            || _UnitID == EUnitID.C_Rebel_DEMOLISHER
            || _UnitID == EUnitID.C_Rebel_BERSERKER
            || _UnitID == EUnitID.C_Rebel_WARRIOR
            || _UnitID == EUnitID.C_Rebel_SWORDMASTER
            || _UnitID == EUnitID.C_Rebel_SWORDDANCER
            || _UnitID == EUnitID.C_Rebel_HASTATI
            || _UnitID == EUnitID.C_Rebel_PIRATESWORDSMAN
            )
		{
			// Hastati and pirate swordsman units also match later blocks, so being added here does
			// not end the checks for them.
			ClassComboIDList.Add(ClassComboID.SwordFormation);
		}

        if (_UnitID == EUnitID.M_ARCHER ||
            _UnitID == EUnitID.C_ARCHER ||
            _UnitID == EUnitID.C_DRILLSHOOTER ||
            _UnitID == EUnitID.C_AUGERSHOOTER ||
            _UnitID == EUnitID.P_AUGERSHOOTER ||
            _UnitID == EUnitID.C_INTERCEPTOR ||
            _UnitID == EUnitID.P_INTERCEPTOR ||
            _UnitID == EUnitID.C_ARCSHOOTER ||
            _UnitID == EUnitID.C_HAWKEYE ||
            _UnitID == EUnitID.P_HAWKEYE ||
            _UnitID == EUnitID.C_STINGER ||
            _UnitID == EUnitID.P_STINGER ||
            _UnitID == EUnitID.C_JAVELINTHROWER ||
            _UnitID == EUnitID.C_SWEEPER ||
            _UnitID == EUnitID.P_SWEEPER ||
            _UnitID == EUnitID.C_HASTATI ||
            _UnitID == EUnitID.P_HASTATI
            || _UnitID == EUnitID.C_Rebel_ARCHER
            || _UnitID == EUnitID.C_Rebel_DRILLSHOOTER
            || _UnitID == EUnitID.C_Rebel_AUGERSHOOTER
            || _UnitID == EUnitID.C_Rebel_INTERCEPTOR
            || _UnitID == EUnitID.C_Rebel_ARCSHOOTER
            || _UnitID == EUnitID.C_Rebel_HAWKEYE
            || _UnitID == EUnitID.C_Rebel_STINGER
            || _UnitID == EUnitID.C_Rebel_JAVELINTHROWER
            || _UnitID == EUnitID.C_Rebel_SWEEPER
            || _UnitID == EUnitID.C_Rebel_HASTATI
            )
		{
			// C_HASTATI, P_HASTATI and C_Rebel_HASTATI reach this block after already getting
			// SwordFormation.
			ClassComboIDList.Add(ClassComboID.SupportingFire);
		}

        if (_UnitID == EUnitID.M_KNIGHT ||
            _UnitID == EUnitID.C_KNIGHT ||
            _UnitID == EUnitID.C_LANCER ||
            _UnitID == EUnitID.C_STRIKER ||
            _UnitID == EUnitID.P_STRIKER ||
            _UnitID == EUnitID.C_STEELKNIGHT ||
            _UnitID == EUnitID.P_STEELKNIGHT ||
            _UnitID == EUnitID.C_ASSAULTKNIGHT ||
            _UnitID == EUnitID.C_DRAGONKNIGHT ||
            _UnitID == EUnitID.P_DRAGONKNIGHT ||
            _UnitID == EUnitID.C_BASHER ||
            _UnitID == EUnitID.P_BASHER
             || _UnitID == EUnitID.C_Rebel_KNIGHT
             || _UnitID == EUnitID.C_Rebel_LANCEER
             || _UnitID == EUnitID.C_Rebel_STRIKER
             || _UnitID == EUnitID.C_Rebel_STEELKNIGHT
             || _UnitID == EUnitID.C_Rebel_ASSAULTKNIGHT
             || _UnitID == EUnitID.C_Rebel_DRAGONKNIGHT
             || _UnitID == EUnitID.C_Rebel_BASHER
            )
		{
			// No unit in this list appears in any other combo block, so each of these units gets
			// exactly this one combo.
			ClassComboIDList.Add(ClassComboID.CavalryCharge);
		}

        if (_UnitID == EUnitID.M_MAGE ||
            _UnitID == EUnitID.C_MAGE ||
            _UnitID == EUnitID.C_FIREMAGE ||
            _UnitID == EUnitID.C_FIREMASTER ||
            _UnitID == EUnitID.P_FIREMASTER ||
            _UnitID == EUnitID.C_DOOMCASTER ||
            _UnitID == EUnitID.P_DOOMCASTER ||
            _UnitID == EUnitID.C_BLACKMAGE ||
            _UnitID == EUnitID.C_DEATHBRINGER ||
            _UnitID == EUnitID.P_DEATHBRINGER ||
            _UnitID == EUnitID.C_SILENCER ||
            _UnitID == EUnitID.P_SILENCER ||
            _UnitID == EUnitID.C_Act_Boss_1 ||
            _UnitID == EUnitID.C_Act_Boss_2 ||
            _UnitID == EUnitID.C_Act_Boss_3 ||
            _UnitID == EUnitID.C_Act_Boss_4 ||
            _UnitID == EUnitID.C_Act_Boss_5 ||
            _UnitID == EUnitID.C_Act_Boss_6 ||
            _UnitID == EUnitID.C_Act_Boss_7
             || _UnitID == EUnitID.C_Rebel_MAGE
             || _UnitID == EUnitID.C_Rebel_FIREMAGE
             || _UnitID == EUnitID.C_Rebel_FIREMASTER
             || _UnitID == EUnitID.C_Rebel_DOOMCASTER
             || _UnitID == EUnitID.C_Rebel_BLACKMAGE
             || _UnitID == EUnitID.C_Rebel_DEATHBRINGER
             || _UnitID == EUnitID.C_Rebel_SILENCER
            )
		{
			// The C_Act_Boss units match only here. They have no branch in the item or skill
			// chains either, so they show "-" for equipment and skills.
			ClassComboIDList.Add(ClassComboID.Pentagram);
		}

        if (_UnitID == EUnitID.M_GOLIATH ||
            _UnitID == EUnitID.C_GOLIATH ||
            _UnitID == EUnitID.C_CYCLOPS ||
            _UnitID == EUnitID.C_GIGANTES ||
            _UnitID == EUnitID.P_GIGANTES ||
            _UnitID == EUnitID.C_COLOSSUS ||
            _UnitID == EUnitID.P_COLOSSUS ||
            _UnitID == EUnitID.C_TITIAN ||
            _UnitID == EUnitID.C_ATLAS ||
            _UnitID == EUnitID.P_ATLAS ||
            _UnitID == EUnitID.C_STOMPER ||
            _UnitID == EUnitID.P_STOMPER
            || _UnitID == EUnitID.C_Dungeon_Boss_3
            || _UnitID == EUnitID.C_Rebel_GOLIATH
            || _UnitID == EUnitID.C_Rebel_CYCLOPS
            || _UnitID == EUnitID.C_Rebel_GIGANTES
            || _UnitID == EUnitID.C_Rebel_COLOSSUS
            || _UnitID == EUnitID.C_Rebel_TITIAN
            || _UnitID == EUnitID.C_Rebel_ATLAS
            || _UnitID == EUnitID.C_Rebel_STOMPER
            )
		{
			// C_Dungeon_Boss_3 matches only this block among the three tables, so for it only the
			// combo line has content.
			ClassComboIDList.Add(ClassComboID.DoublePost);
		}

        // The hastati units gain their third combo here, and the spartan units get Testudo before
        // Phalanx below. C_Dungeon_Boss_5 gets only this combo.
        if (_UnitID == EUnitID.M_DEFENDER ||
            _UnitID == EUnitID.C_DEFENDER ||
            _UnitID == EUnitID.C_PROTECTOR ||
            _UnitID == EUnitID.C_DREADNAUGHT ||
            _UnitID == EUnitID.P_DREADNAUGHT ||
            _UnitID == EUnitID.C_GUARDIAN ||
            _UnitID == EUnitID.P_GUARDIAN ||
            _UnitID == EUnitID.C_PALADIN ||
            _UnitID == EUnitID.C_SMASHER ||
            _UnitID == EUnitID.P_SMASHER ||
            _UnitID == EUnitID.C_SUPPRESSOR ||
            _UnitID == EUnitID.P_SUPPRESSOR ||
            _UnitID == EUnitID.C_HASTATI ||
            _UnitID == EUnitID.P_HASTATI ||
            _UnitID == EUnitID.C_SPARTAN ||
            _UnitID == EUnitID.P_SPARTAN

            || _UnitID == EUnitID.C_Dungeon_Boss_5
             || _UnitID == EUnitID.C_Rebel_DEFENDER
             || _UnitID == EUnitID.C_Rebel_PROTECTOR
             || _UnitID == EUnitID.C_Rebel_DREADNOUGHT
             || _UnitID == EUnitID.C_Rebel_GUARDIAN
             || _UnitID == EUnitID.C_Rebel_PALADIN
             || _UnitID == EUnitID.C_Rebel_SMASHER
             || _UnitID == EUnitID.C_Rebel_SUPPRESSOR
             || _UnitID == EUnitID.C_Rebel_HASTATI
             || _UnitID == EUnitID.C_Rebel_SPARTAN
            )
		{
			// C_Rebel_SPARTAN is listed under Testudo here as well as under Phalanx below.
			ClassComboIDList.Add(ClassComboID.Testudo);
		}

        if (_UnitID == EUnitID.M_SPEARMAN ||
            _UnitID == EUnitID.C_SPEARMAN ||
            _UnitID == EUnitID.C_LONGSPEARMAN ||
            _UnitID == EUnitID.C_EXECUTIONER ||
            _UnitID == EUnitID.P_EXECUTIONER ||
            _UnitID == EUnitID.C_SPARTAN ||
            _UnitID == EUnitID.P_SPARTAN
             || _UnitID == EUnitID.C_Rebel_SPEARMAN
             || _UnitID == EUnitID.C_Rebel_LONGSPEARMAN
             || _UnitID == EUnitID.C_Rebel_EXECUTIONER
             || _UnitID == EUnitID.C_Rebel_SPARTAN
            )
		{
			// The spartan units end with two combos, Testudo followed by Phalanx.
			ClassComboIDList.Add(ClassComboID.Phalanx);
        }

        if (_UnitID == EUnitID.M_ROGUE ||
            _UnitID == EUnitID.C_ROGUE ||
            _UnitID == EUnitID.C_PIRATE ||
            _UnitID == EUnitID.C_PIRATECAPTAIN ||
            _UnitID == EUnitID.P_PIRATECAPTAIN ||
            _UnitID == EUnitID.C_PIRATESWORDSMAN ||
            _UnitID == EUnitID.P_PIRATESWORDSMAN ||
            _UnitID == EUnitID.C_SHADOW ||
            _UnitID == EUnitID.C_NINJA ||
            _UnitID == EUnitID.P_NINJA ||
            _UnitID == EUnitID.C_ASSASSIN ||
            _UnitID == EUnitID.P_ASSASSIN||
             _UnitID == EUnitID.C_Dungeon_Boss_4
             || _UnitID == EUnitID.C_Rebel_ROGUE
             || _UnitID == EUnitID.C_Rebel_PIRATE
             || _UnitID == EUnitID.C_Rebel_PIRATECAPTAIN
             || _UnitID == EUnitID.C_Rebel_PIRATESWORDSMAN
             || _UnitID == EUnitID.C_Rebel_SHADOW
             || _UnitID == EUnitID.C_Rebel_NINJA
             || _UnitID == EUnitID.C_Rebel_ASSASSIN
            )
		{
			// The pirate swordsman units end with SwordFormation followed by VorpalBlade.
			// C_Dungeon_Boss_4 gets only this combo.
			ClassComboIDList.Add(ClassComboID.VorpalBlade);
		}
	}
	
	/// <summary>
	/// Maps the unit to its equipment through an else-if chain, so only the first matching branch
	/// runs. Each unit gets one fixed set of one to three items, in the order added. Units that
	/// match no branch, the boss units among them, leave the list empty and Rebuild shows "-".
	/// </summary>
	private void Check_ClassItemID(EUnitID unitID)
	{
		if(unitID == EUnitID.M_SWORDSMAN ||
		   unitID == EUnitID.C_SWORDSMAN ||
		   unitID == EUnitID.C_Rebel_SWORDSMAN ||
            unitID == EUnitID.C_Bandit_SWORDSMAN )
		{
			// The swordsman base line gets its weapon plus boots. Each later M_ line gets boots as
			// well, except the knight line, which gets a horse instead.
			AddItemIDList.Add(ItemID.sword);
			AddItemIDList.Add(ItemID.boots);
		}
        else if (unitID == EUnitID.C_DESTROYER ||
            unitID == EUnitID.C_Rebel_DESTROYER)
        {
            // Several separate branches add the same item, so the equipment text alone does not
            // tell these classes apart.
            AddItemIDList.Add(ItemID.bastardsword);
        }
        else if ( unitID == EUnitID.C_DEMOLISHER ||
            unitID == EUnitID.C_Rebel_DEMOLISHER ||
            unitID == EUnitID.P_DEMOLISHER)
		{
			AddItemIDList.Add(ItemID.dragonslayer);
		}
        else if (unitID == EUnitID.C_BERSERKER ||
            unitID == EUnitID.C_Rebel_BERSERKER ||
            unitID == EUnitID.P_BERSERKER)
        {
            AddItemIDList.Add(ItemID.bastardsword);
        }
        else if (unitID == EUnitID.C_WARRIOR ||
             unitID == EUnitID.C_Rebel_WARRIOR)
        {
            AddItemIDList.Add(ItemID.sword);
        }
        else if (unitID == EUnitID.C_SWORDMASTER ||
            unitID == EUnitID.C_Rebel_SWORDMASTER ||
            unitID == EUnitID.P_SWORDMASTER)
        {
            AddItemIDList.Add(ItemID.sword);
        }
        else if (unitID == EUnitID.C_SWORDDANCER ||
            unitID == EUnitID.C_Rebel_SWORDDANCER ||
            unitID == EUnitID.P_SWORDDANCER)
		{
			AddItemIDList.Add(ItemID.sword);
		}

        else if (unitID == EUnitID.M_ARCHER ||
            unitID == EUnitID.C_ARCHER ||
            unitID == EUnitID.C_Rebel_ARCHER)
		{
			// As in the swordsman branch, the base archer line pairs its weapon with boots; the
			// later archer branches add a single weapon.
			AddItemIDList.Add(ItemID.bow);
			AddItemIDList.Add(ItemID.boots);
		}

        else if (unitID == EUnitID.C_DRILLSHOOTER ||
            unitID == EUnitID.C_Rebel_DRILLSHOOTER)
		{
			AddItemIDList.Add(ItemID.crossbow);
		}
        else if (unitID == EUnitID.C_AUGERSHOOTER ||
            unitID == EUnitID.C_Rebel_AUGERSHOOTER ||
            unitID == EUnitID.P_AUGERSHOOTER)
        {
            AddItemIDList.Add(ItemID.heavycrossbow);
        }

        else if (unitID == EUnitID.C_INTERCEPTOR ||
            unitID == EUnitID.C_Rebel_INTERCEPTOR ||
            unitID == EUnitID.P_INTERCEPTOR)
        {
            AddItemIDList.Add(ItemID.crossbow);
        }
        else if (unitID == EUnitID.C_ARCSHOOTER ||
            unitID == EUnitID.C_Rebel_ARCSHOOTER)
        {
            AddItemIDList.Add(ItemID.longbow);
        }
        else if (unitID == EUnitID.C_HAWKEYE ||
            unitID == EUnitID.C_Rebel_HAWKEYE ||
            unitID == EUnitID.P_HAWKEYE)
        {
            AddItemIDList.Add(ItemID.longbow);
        }
        else if (unitID == EUnitID.C_STINGER ||
            unitID == EUnitID.C_Rebel_STINGER ||
            unitID == EUnitID.P_STINGER)
        {
            AddItemIDList.Add(ItemID.longbow);
        }


		else if(unitID == EUnitID.M_MAGE ||
		        unitID == EUnitID.C_MAGE ||
		        unitID == EUnitID.C_Rebel_MAGE)
		{
			// The base mage line gets staff and boots; every later mage branch adds the staff
			// only.
			AddItemIDList.Add(ItemID.staff);
			AddItemIDList.Add(ItemID.boots);
		}
        else if (unitID == EUnitID.C_FIREMAGE ||
            unitID == EUnitID.C_Rebel_FIREMAGE)
		{
            AddItemIDList.Add(ItemID.staff);
		}
        else if (unitID == EUnitID.C_FIREMASTER ||
            unitID == EUnitID.C_Rebel_FIREMASTER ||
            unitID == EUnitID.P_FIREMASTER)
		{
			AddItemIDList.Add(ItemID.staff);
        }
        else if (unitID == EUnitID.C_DOOMCASTER ||
            unitID == EUnitID.C_Rebel_DOOMCASTER ||
            unitID == EUnitID.P_DOOMCASTER)
		{
			AddItemIDList.Add(ItemID.staff);
		}
        else if (unitID == EUnitID.C_BLACKMAGE ||
            unitID == EUnitID.C_Rebel_BLACKMAGE)
        {
            AddItemIDList.Add(ItemID.staff);
        }
        else if (unitID == EUnitID.C_DEATHBRINGER ||
            unitID == EUnitID.C_Rebel_DEATHBRINGER ||
            unitID == EUnitID.P_DEATHBRINGER)
        {
            AddItemIDList.Add(ItemID.staff);
		}
        else if (unitID == EUnitID.C_SILENCER ||
            unitID == EUnitID.C_Rebel_SILENCER ||
            unitID == EUnitID.P_SILENCER)
		{
			AddItemIDList.Add(ItemID.staff);
		}

		else if(unitID == EUnitID.M_KNIGHT ||
		        unitID == EUnitID.C_KNIGHT ||
		        unitID == EUnitID.C_Rebel_KNIGHT)
		{
			// The knight line's items are a weapon and a horse, and every later cavalry branch
			// also adds a mount.
			AddItemIDList.Add(ItemID.spear);
			AddItemIDList.Add(ItemID.horse);
		}
        else if (unitID == EUnitID.C_LANCER ||
            unitID == EUnitID.C_Rebel_LANCEER)
		{
			AddItemIDList.Add(ItemID.lance);
			AddItemIDList.Add(ItemID.horse);
		}
        else if (unitID == EUnitID.C_STRIKER ||
            unitID == EUnitID.C_Rebel_STRIKER ||
            unitID == EUnitID.P_STRIKER)
		{
			AddItemIDList.Add(ItemID.lance);
			AddItemIDList.Add(ItemID.horse);
        }
        else if (unitID == EUnitID.C_STEELKNIGHT ||
            unitID == EUnitID.C_Rebel_STEELKNIGHT ||
            unitID == EUnitID.P_STEELKNIGHT)
        {
            AddItemIDList.Add(ItemID.lance);
            AddItemIDList.Add(ItemID.horse);
            // The steel knight units are the only cavalry branch with three items, so their
            // equipment line has two "/ " separators.
            AddItemIDList.Add(ItemID.horsearmor);
        }
        else if (unitID == EUnitID.C_ASSAULTKNIGHT ||
            unitID == EUnitID.C_Rebel_ASSAULTKNIGHT)
		{
            AddItemIDList.Add(ItemID.lance);
            AddItemIDList.Add(ItemID.finehorse);
        }
        else if (unitID == EUnitID.C_DRAGONKNIGHT ||
            unitID == EUnitID.C_Rebel_DRAGONKNIGHT ||
            unitID == EUnitID.P_DRAGONKNIGHT)
        {
            AddItemIDList.Add(ItemID.spear);
            AddItemIDList.Add(ItemID.pegasus);
        }
        else if (unitID == EUnitID.C_BASHER ||
            unitID == EUnitID.C_Rebel_BASHER ||
            unitID == EUnitID.P_BASHER)
		{
			AddItemIDList.Add(ItemID.spear);
            AddItemIDList.Add(ItemID.clydesdale);
        }
		else if(unitID == EUnitID.M_DEFENDER ||
		        unitID == EUnitID.C_DEFENDER ||
                unitID == EUnitID.C_Rebel_DEFENDER)
		{
			// The defender line is the only M_ line with three items; the later defender branches
			// drop the boots and keep two.
			AddItemIDList.Add(ItemID.mace);
			AddItemIDList.Add(ItemID.shield);
			AddItemIDList.Add(ItemID.boots);
		}
        else if (unitID == EUnitID.C_PROTECTOR ||
            unitID == EUnitID.C_Rebel_PROTECTOR)
		{
			AddItemIDList.Add(ItemID.mace);
            AddItemIDList.Add(ItemID.kiteshield);
		}
        else if (unitID == EUnitID.C_DREADNAUGHT ||
            unitID == EUnitID.C_Rebel_DREADNOUGHT ||
            unitID == EUnitID.P_DREADNAUGHT)
		{
			AddItemIDList.Add(ItemID.mace);
            AddItemIDList.Add(ItemID.heatershield);

        }
        else if (unitID == EUnitID.C_GUARDIAN ||
            unitID == EUnitID.C_Rebel_GUARDIAN ||
            unitID == EUnitID.P_GUARDIAN)
		{
            AddItemIDList.Add(ItemID.mace);
            AddItemIDList.Add(ItemID.heatershield);
		}
        else if (unitID == EUnitID.C_PALADIN ||
            unitID == EUnitID.C_Rebel_PALADIN)
		{
            AddItemIDList.Add(ItemID.mace);
			AddItemIDList.Add(ItemID.shield);
		}
        else if (unitID == EUnitID.C_SMASHER ||
            unitID == EUnitID.C_Rebel_SMASHER ||
            unitID == EUnitID.P_SMASHER)
		{
            AddItemIDList.Add(ItemID.mace);
			AddItemIDList.Add(ItemID.shield);
		}
        else if (unitID == EUnitID.C_SUPPRESSOR ||
            unitID == EUnitID.C_Rebel_SUPPRESSOR ||
            unitID == EUnitID.P_SUPPRESSOR)
		{
            AddItemIDList.Add(ItemID.mace);
			AddItemIDList.Add(ItemID.shield);
		}

		else if(unitID == EUnitID.M_ELEMENTALIST ||
		        unitID == EUnitID.C_ELEMENTALIST ||
		        unitID == EUnitID.C_Rebel_ELEMENTALIST)
		{
			// The base elementalist line gets wand and boots; the later elementalist branches add
			// the wand only.
			AddItemIDList.Add(ItemID.wand);
			AddItemIDList.Add(ItemID.boots);
		}
        else if (unitID == EUnitID.C_COMBATELEMENTALIST ||
            unitID == EUnitID.C_Rebel_COMBATELEMENTALIST)
        {
            AddItemIDList.Add(ItemID.wand);
        }
        else if (unitID == EUnitID.C_WINDELEMENTALIST ||
            unitID == EUnitID.C_Rebel_WINDELEMENTALIST ||
            unitID == EUnitID.P_WINDELEMENTALIST)
        {
            AddItemIDList.Add(ItemID.wand);
        }
        else if (unitID == EUnitID.C_FIREELEMENTALIST ||
            unitID == EUnitID.C_Rebel_FIREELEMENTALIST ||
            unitID == EUnitID.P_FIREELEMENTALIST)
        {
            AddItemIDList.Add(ItemID.wand);
        }
        else if (unitID == EUnitID.C_GUARDIANELEMENTALIST  ||
            unitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
        {
            AddItemIDList.Add(ItemID.wand);
        }
        else if (unitID == EUnitID.C_WATERELEMENTALIST ||
            unitID == EUnitID.C_Rebel_WATERELEMENTALIST ||
            unitID == EUnitID.P_WATERELEMENTALIST)
        {
            AddItemIDList.Add(ItemID.wand);
        }
        else if (unitID == EUnitID.C_EARTHELEMENTALIST ||
            unitID == EUnitID.C_Rebel_EARTHELEMENTALIST ||
            unitID == EUnitID.P_EARTHELEMENTALIST)
        {
            AddItemIDList.Add(ItemID.wand);
        }

		else if(unitID == EUnitID.M_SPEARMAN ||
		        unitID == EUnitID.C_SPEARMAN ||
                unitID == EUnitID.C_Rebel_SPEARMAN)
		{
			AddItemIDList.Add(ItemID.spear);
			AddItemIDList.Add(ItemID.boots);
		}
        else if (unitID == EUnitID.C_LONGSPEARMAN ||
            unitID == EUnitID.C_Rebel_LONGSPEARMAN)
        {
            AddItemIDList.Add(ItemID.longspear);
		}
        else if (unitID == EUnitID.C_EXECUTIONER ||
            unitID == EUnitID.C_Rebel_EXECUTIONER ||
            unitID == EUnitID.P_EXECUTIONER)
		{
            AddItemIDList.Add(ItemID.scimitar);
		}
        else if (unitID == EUnitID.C_SPARTAN ||
            unitID == EUnitID.C_Rebel_SPARTAN ||
            unitID == EUnitID.P_SPARTAN)
        {
            // The spartan units combine the long spear with a shield, so their text reads
            // longspear, "/ ", then shield.
            AddItemIDList.Add(ItemID.longspear);
            AddItemIDList.Add(ItemID.shield);
        }

        else if (unitID == EUnitID.C_JAVELINTHROWER ||
            unitID == EUnitID.C_Rebel_JAVELINTHROWER)
		{
			AddItemIDList.Add(ItemID.javelin);
		}
        else if (unitID == EUnitID.C_SWEEPER ||
            unitID == EUnitID.C_Rebel_SWEEPER ||
            unitID == EUnitID.P_SWEEPER)
		{
            AddItemIDList.Add(ItemID.twinjavelin);
        }
        else if (unitID == EUnitID.C_HASTATI ||
            unitID == EUnitID.C_Rebel_HASTATI)
		{
            // P_HASTATI is matched in its own branch below, so it can get kiteshield in place of
            // shield; the rebel unit shares this C_ branch.
            AddItemIDList.Add(ItemID.javelin);
            AddItemIDList.Add(ItemID.sword);
            AddItemIDList.Add(ItemID.shield);
		}
        else if (unitID == EUnitID.P_HASTATI)
        {
            // Same three items as the C_HASTATI branch, except that kiteshield replaces shield.
            AddItemIDList.Add(ItemID.javelin);
            AddItemIDList.Add(ItemID.sword);
            AddItemIDList.Add(ItemID.kiteshield);
        }
		else if(unitID == EUnitID.M_GOLIATH ||
		        unitID == EUnitID.C_GOLIATH ||
                unitID == EUnitID.C_Rebel_GOLIATH)
		{
			// The base giant line gets club and boots; the later giant branches add a single
			// weapon.
			AddItemIDList.Add(ItemID.club);
			AddItemIDList.Add(ItemID.boots);
		}


        else if (unitID == EUnitID.C_CYCLOPS ||
            unitID == EUnitID.C_Rebel_CYCLOPS)
        {
            AddItemIDList.Add(ItemID.column);
        }

        else if (unitID == EUnitID.C_GIGANTES ||
            unitID == EUnitID.C_Rebel_GIGANTES ||
            unitID == EUnitID.P_GIGANTES)
		{
			AddItemIDList.Add(ItemID.tree);
        }
        else if (unitID == EUnitID.C_COLOSSUS ||
            unitID == EUnitID.C_Rebel_COLOSSUS ||
            unitID == EUnitID.P_COLOSSUS)
		{
			AddItemIDList.Add(ItemID.column);
		}

        else if (unitID == EUnitID.C_TITIAN ||
            unitID == EUnitID.C_Rebel_TITIAN)
		{
			AddItemIDList.Add(ItemID.club);
		}

        else if (unitID == EUnitID.C_ATLAS ||
            unitID == EUnitID.C_Rebel_ATLAS ||
            unitID == EUnitID.P_ATLAS)
		{
			AddItemIDList.Add(ItemID.club);
		}

        else if (unitID == EUnitID.C_STOMPER ||
            unitID == EUnitID.C_Rebel_STOMPER ||
            unitID == EUnitID.P_STOMPER)
        {
            AddItemIDList.Add(ItemID.club);
        }

        else if (unitID == EUnitID.M_ROGUE ||
            unitID == EUnitID.C_ROGUE ||
            unitID == EUnitID.C_Rebel_ROGUE)
		{
			// The base rogue line gets dagger and boots; the shadow, ninja and assassin branches
			// below add the dagger only.
			AddItemIDList.Add(ItemID.dagger);
			AddItemIDList.Add(ItemID.boots);
		}


        else if (unitID == EUnitID.C_PIRATE ||
            unitID == EUnitID.C_Rebel_PIRATE)
		{
			AddItemIDList.Add(ItemID.cutlass);
		}
        else if (unitID == EUnitID.C_PIRATECAPTAIN ||
            unitID == EUnitID.C_Rebel_PIRATECAPTAIN ||
            unitID == EUnitID.P_PIRATECAPTAIN)
        {
            AddItemIDList.Add(ItemID.cutlass);
            // The pirate captain units are the only branch here with a pistol; their skill table
            // also gives them the pistol item skill.
            AddItemIDList.Add(ItemID.pistol);
        }
        else if (unitID == EUnitID.C_PIRATESWORDSMAN ||
            unitID == EUnitID.C_Rebel_PIRATESWORDSMAN ||
            unitID == EUnitID.P_PIRATESWORDSMAN)
		{
			AddItemIDList.Add(ItemID.rapier);
		}

        else if (unitID == EUnitID.C_SHADOW ||
            unitID == EUnitID.C_Rebel_SHADOW)
		{
			AddItemIDList.Add(ItemID.dagger);
		}
        else if (unitID == EUnitID.C_NINJA ||
            unitID == EUnitID.C_Rebel_NINJA ||
            unitID == EUnitID.P_NINJA)
		{
			AddItemIDList.Add(ItemID.dagger);
		}
        else if (unitID == EUnitID.C_ASSASSIN ||
            unitID == EUnitID.C_Rebel_ASSASSIN ||
            unitID == EUnitID.P_ASSASSIN)
		{
			// Last branch. A unit that gets past it adds nothing.
			AddItemIDList.Add(ItemID.dagger);
		}
	}
	
	/// <summary>
	/// Maps the unit to at most one skill entry through an else-if chain. The empty branches still
	/// match their units and leave the list empty, so Rebuild shows "-" for them. A unit that
	/// matches no branch ends the same way. The type on each entry picks the suffix Rebuild adds:
	/// None shows the bare name, Add and Upgrade append the localized ADDSkill or UpgradeSkill
	/// label.
	/// </summary>
	private void Check_ClassSkillData(EUnitID unitID)
	{
		// Empty branch: these units get no skill entry, and Rebuild shows "-" on the skill line.
		if(unitID == EUnitID.M_SWORDSMAN ||
		   unitID == EUnitID.C_SWORDSMAN ||
            unitID == EUnitID.C_Rebel_SWORDSMAN ||
            unitID == EUnitID.C_Bandit_SWORDSMAN )
		{
		}
		else if(unitID == EUnitID.C_DESTROYER ||
            unitID == EUnitID.C_Rebel_DESTROYER)
		{
		}
        else if (unitID == EUnitID.C_DEMOLISHER ||
			unitID == EUnitID.C_Rebel_DEMOLISHER)
		{
		}

		else if(unitID == EUnitID.C_BERSERKER ||
            unitID == EUnitID.C_Rebel_BERSERKER ||
            unitID == EUnitID.P_BERSERKER)
		{
			// The berserker units get Rage, shown with the ADDSkill suffix.
			AddSkillDataList.Add(new ClassSkillData(SkillID.Rage, ClassSkillDataType.Add));
		}
		else if(unitID == EUnitID.C_WARRIOR ||
            unitID == EUnitID.C_Rebel_WARRIOR)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.DeadlySwing, ClassSkillDataType.Add));
		}
		else if(unitID == EUnitID.C_SWORDMASTER ||
            unitID == EUnitID.C_Rebel_SWORDMASTER ||
            unitID == EUnitID.P_SWORDMASTER)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.Slipping, ClassSkillDataType.Add));
		}
		else if(unitID == EUnitID.C_SWORDDANCER ||
            unitID == EUnitID.C_Rebel_SWORDDANCER ||
            unitID == EUnitID.P_SWORDDANCER)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.SwordDance, ClassSkillDataType.Add));
		}
		

		else if(unitID == EUnitID.M_ARCHER ||
		        unitID == EUnitID.C_ARCHER ||
                unitID == EUnitID.C_Rebel_ARCHER)
		{
		}
        else if (unitID == EUnitID.C_DRILLSHOOTER ||
            unitID == EUnitID.C_Rebel_DRILLSHOOTER)
		{
		}
        else if (unitID == EUnitID.C_AUGERSHOOTER ||
            unitID == EUnitID.C_Rebel_AUGERSHOOTER ||
            unitID == EUnitID.P_AUGERSHOOTER)
        {
        }

        else if (unitID == EUnitID.C_INTERCEPTOR ||
            unitID == EUnitID.C_Rebel_INTERCEPTOR ||
            unitID == EUnitID.P_INTERCEPTOR)
        {
            // Add type, so Rebuild shows this skill's name followed by the localized ADDSkill
            // label.
            AddSkillDataList.Add(new ClassSkillData(SkillID.SupportingFire, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_ARCSHOOTER ||
            unitID == EUnitID.C_Rebel_ARCSHOOTER)
        {
        }
        else if (unitID == EUnitID.C_HAWKEYE ||
            unitID == EUnitID.C_Rebel_HAWKEYE ||
            unitID == EUnitID.P_HAWKEYE)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Sniping, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_STINGER ||
            unitID == EUnitID.C_Rebel_STINGER ||
            unitID == EUnitID.P_STINGER)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Penetration, ClassSkillDataType.Add));
        }


		else if(unitID == EUnitID.M_MAGE ||
		        unitID == EUnitID.C_MAGE ||
                unitID == EUnitID.C_Rebel_MAGE)
		{
			// The base mage line lists FireBall with type None, so Rebuild shows only the skill
			// name. The next five mage branches use Upgrade, and the last one uses Add.
			AddSkillDataList.Add(new ClassSkillData(SkillID.FireBall, ClassSkillDataType.None));
		}
        else if (unitID == EUnitID.C_FIREMAGE ||
            unitID == EUnitID.C_Rebel_FIREMAGE)
		{
			// Upgrade type: Rebuild appends the localized UpgradeSkill label to this skill's name.
			AddSkillDataList.Add(new ClassSkillData(SkillID.Explosion, ClassSkillDataType.Upgrade));
		}
        else if (unitID == EUnitID.C_FIREMASTER ||
            unitID == EUnitID.C_Rebel_FIREMASTER ||
            unitID == EUnitID.P_FIREMASTER)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.FireWall, ClassSkillDataType.Upgrade));
        }
        else if (unitID == EUnitID.C_DOOMCASTER ||
            unitID == EUnitID.C_Rebel_DOOMCASTER ||
            unitID == EUnitID.P_DOOMCASTER)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.MeteoStrike, ClassSkillDataType.Upgrade));
		}
        else if (unitID == EUnitID.C_BLACKMAGE ||
            unitID == EUnitID.C_Rebel_BLACKMAGE)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.PoisionArrow, ClassSkillDataType.Upgrade));
        }
        else if (unitID == EUnitID.C_DEATHBRINGER ||
            unitID == EUnitID.C_Rebel_DEATHBRINGER ||
            unitID == EUnitID.P_DEATHBRINGER)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.PoisionField, ClassSkillDataType.Upgrade));
		}
        else if (unitID == EUnitID.C_SILENCER  ||
            unitID == EUnitID.C_Rebel_SILENCER ||
            unitID == EUnitID.P_SILENCER)
		{
			// The silencer units are the one mage branch with Add rather than Upgrade.
			AddSkillDataList.Add(new ClassSkillData(SkillID.Silence, ClassSkillDataType.Add));
		}

		else if(unitID == EUnitID.M_KNIGHT ||
		        unitID == EUnitID.C_KNIGHT ||
                unitID == EUnitID.C_Rebel_KNIGHT)
		{
		}
        else if (unitID == EUnitID.C_LANCER ||
            unitID == EUnitID.C_Rebel_LANCEER)
		{
		}
        else if (unitID == EUnitID.C_STRIKER ||
            unitID == EUnitID.C_Rebel_STRIKER ||
            unitID == EUnitID.P_STRIKER)
        {
			// The striker units are the only early cavalry branch with a skill; the knight, lancer
			// and steel knight branches stay empty.
			AddSkillDataList.Add(new ClassSkillData(SkillID.ComboSpear, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_STEELKNIGHT ||
            unitID == EUnitID.C_Rebel_STEELKNIGHT ||
            unitID == EUnitID.P_STEELKNIGHT)

        {
        }
        else if (unitID == EUnitID.C_ASSAULTKNIGHT ||
            unitID == EUnitID.C_Rebel_ASSAULTKNIGHT)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.Getaway, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_DRAGONKNIGHT ||
            unitID == EUnitID.C_Rebel_DRAGONKNIGHT ||
            unitID == EUnitID.P_DRAGONKNIGHT)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Leap, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_BASHER ||
            unitID == EUnitID.C_Rebel_BASHER ||
            unitID == EUnitID.P_BASHER)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.KnockBack, ClassSkillDataType.Add));
		}
		else if(unitID == EUnitID.M_DEFENDER ||
		        unitID == EUnitID.C_DEFENDER ||
                unitID == EUnitID.C_Rebel_DEFENDER)
		{
		}
        else if (unitID == EUnitID.C_PROTECTOR ||
            unitID == EUnitID.C_Rebel_PROTECTOR)
        {
            // The protector units use None, the only branch outside a base line here that gets no
            // suffix.
            AddSkillDataList.Add(new ClassSkillData(SkillID.ShieldAbsorption, ClassSkillDataType.None));
        }
        else if (unitID == EUnitID.C_DREADNAUGHT ||
            unitID == EUnitID.C_Rebel_DREADNOUGHT ||
            unitID == EUnitID.P_DREADNAUGHT)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.IronWall, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_GUARDIAN ||
            unitID == EUnitID.C_Rebel_GUARDIAN ||
            unitID == EUnitID.P_GUARDIAN)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.MagicShield, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_PALADIN ||
            unitID == EUnitID.C_Rebel_PALADIN)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.ShieldAura, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_SMASHER ||
            unitID == EUnitID.C_Rebel_SMASHER ||
            unitID == EUnitID.P_SMASHER)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Smash, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_SUPPRESSOR ||
            unitID == EUnitID.C_Rebel_SUPPRESSOR ||
            unitID == EUnitID.P_SUPPRESSOR)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.ShieldDash, ClassSkillDataType.Add));
        }

		else if(unitID == EUnitID.M_ELEMENTALIST ||
		        unitID == EUnitID.C_ELEMENTALIST ||
                unitID == EUnitID.C_Rebel_ELEMENTALIST)
		{
			// None again, for the base elementalist line. Every later elementalist branch uses
			// Add.
			AddSkillDataList.Add(new ClassSkillData(SkillID.ForestProtection, ClassSkillDataType.None));
		}
        else if (unitID == EUnitID.C_COMBATELEMENTALIST ||
            unitID == EUnitID.C_Rebel_COMBATELEMENTALIST)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Encouragement, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_WINDELEMENTALIST ||
            unitID == EUnitID.C_Rebel_WINDELEMENTALIST ||
            unitID == EUnitID.P_WINDELEMENTALIST)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.Hurricane, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_FIREELEMENTALIST ||
            unitID == EUnitID.C_Rebel_FIREELEMENTALIST ||
            unitID == EUnitID.P_FIREELEMENTALIST)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.Ignition, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_GUARDIANELEMENTALIST  || 
            unitID == EUnitID.C_Rebel_GUARDIANELEMENTALIST)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Reflection, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_WATERELEMENTALIST ||
            unitID == EUnitID.C_Rebel_WATERELEMENTALIST ||
            unitID == EUnitID.P_WATERELEMENTALIST)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.WaterShield, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_EARTHELEMENTALIST ||
            unitID == EUnitID.C_Rebel_EARTHELEMENTALIST ||
            unitID == EUnitID.P_EARTHELEMENTALIST)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.EarthProtection, ClassSkillDataType.Add));
		}

		else if(unitID == EUnitID.M_SPEARMAN ||
		        unitID == EUnitID.C_SPEARMAN ||
                unitID == EUnitID.C_Rebel_SPEARMAN)
		{
		}
        else if (unitID == EUnitID.C_LONGSPEARMAN ||
            unitID == EUnitID.C_Rebel_LONGSPEARMAN)
		{
		}
        else if (unitID == EUnitID.C_EXECUTIONER ||
            unitID == EUnitID.C_Rebel_EXECUTIONER ||
            unitID == EUnitID.P_EXECUTIONER)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.PowerSwing, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_SPARTAN ||
            unitID == EUnitID.C_Rebel_SPARTAN ||
            unitID == EUnitID.P_SPARTAN)
        {
        }

        else if (unitID == EUnitID.C_JAVELINTHROWER ||
            unitID == EUnitID.C_Rebel_JAVELINTHROWER)
		{
		}
        else if (unitID == EUnitID.C_SWEEPER ||
            unitID == EUnitID.C_Rebel_SWEEPER ||
            unitID == EUnitID.P_SWEEPER)
        {
        }
        else if (unitID == EUnitID.C_HASTATI ||
            unitID == EUnitID.C_Rebel_HASTATI ||
            unitID == EUnitID.P_HASTATI)
        {
        }
		else if(unitID == EUnitID.M_GOLIATH ||
		        unitID == EUnitID.C_GOLIATH ||
                unitID == EUnitID.C_Rebel_GOLIATH)
		{
			// In the giant group, the base line uses None, the next two branches use Upgrade, and
			// the remaining branches use Add.
			AddSkillDataList.Add(new ClassSkillData(SkillID.Big, ClassSkillDataType.None));
		}
        else if (unitID == EUnitID.C_CYCLOPS ||
            unitID == EUnitID.C_Rebel_CYCLOPS)
		{
			// Upgrade type, so the localized UpgradeSkill label follows this skill's name.
			AddSkillDataList.Add(new ClassSkillData(SkillID.Bigger, ClassSkillDataType.Upgrade));
        }

        else if (unitID == EUnitID.C_GIGANTES ||
            unitID == EUnitID.C_Rebel_GIGANTES ||
            unitID == EUnitID.P_GIGANTES)
		{
            AddSkillDataList.Add(new ClassSkillData(SkillID.Bigest, ClassSkillDataType.Upgrade));
		}
        else if (unitID == EUnitID.C_COLOSSUS ||
            unitID == EUnitID.C_Rebel_COLOSSUS ||
            unitID == EUnitID.P_COLOSSUS)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.GiantSwing, ClassSkillDataType.Add));
		}

        else if (unitID == EUnitID.C_TITIAN ||
            unitID == EUnitID.C_Rebel_TITIAN)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.StoneSkin, ClassSkillDataType.Add));
		}

        else if (unitID == EUnitID.C_ATLAS ||
            unitID == EUnitID.C_Rebel_ATLAS ||
            unitID == EUnitID.P_ATLAS)
		{
            AddSkillDataList.Add(new ClassSkillData(SkillID.Impregnability, ClassSkillDataType.Add));
		}

        else if (unitID == EUnitID.C_STOMPER ||
            unitID == EUnitID.C_Rebel_STOMPER ||
            unitID == EUnitID.P_STOMPER)
        {
            AddSkillDataList.Add(new ClassSkillData(SkillID.Earthquake, ClassSkillDataType.Add));
        }

        else if (unitID == EUnitID.M_ROGUE ||
            unitID == EUnitID.C_ROGUE ||
            unitID == EUnitID.C_Rebel_ROGUE)
		{
		}
        else if (unitID == EUnitID.C_PIRATE ||
            unitID == EUnitID.C_Rebel_PIRATE)
		{
		}

        else if (unitID == EUnitID.C_PIRATECAPTAIN ||
            unitID == EUnitID.C_Rebel_PIRATECAPTAIN ||
            unitID == EUnitID.P_PIRATECAPTAIN)
        {
            // The pirate captain units get the pistol item skill as an Add entry.
            AddSkillDataList.Add(new ClassSkillData(SkillID.pistol_item_skill, ClassSkillDataType.Add));
        }
        else if (unitID == EUnitID.C_PIRATESWORDSMAN ||
            unitID == EUnitID.C_Rebel_PIRATESWORDSMAN ||
            unitID == EUnitID.P_PIRATESWORDSMAN)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.TripleStabs, ClassSkillDataType.Add));
		}

        else if (unitID == EUnitID.C_SHADOW ||
            unitID == EUnitID.C_Rebel_SHADOW)
		{
		}
        else if (unitID == EUnitID.C_NINJA ||
            unitID == EUnitID.C_Rebel_NINJA ||
            unitID == EUnitID.P_NINJA)
		{
			AddSkillDataList.Add(new ClassSkillData(SkillID.ShurikenStorm, ClassSkillDataType.Add));
		}
        else if (unitID == EUnitID.C_ASSASSIN ||
            unitID == EUnitID.C_Rebel_ASSASSIN ||
            unitID == EUnitID.P_ASSASSIN)
		{
			// Last branch. Any unit that matched no branch, the boss units among them, leaves the
			// list empty.
			AddSkillDataList.Add(new ClassSkillData(SkillID.MageKiller, ClassSkillDataType.Add));
		}
	}

	/// <summary>
	/// Clears the state, then deactivates this object and all its children. Clearing first means
	/// the next Set starts from empty lists.
	/// </summary>
	public void OnClose()
	{
		ReSet();
		gameObject.SetActiveRecursively(false);
	}
	/// <summary>
	/// Passes straight through to OnClose, so closing and going back behave the same.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}
	
	/// <summary>
	/// Returns the GameObject this component is attached to, the same object that OnClose
	/// deactivates.
	/// </summary>
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
