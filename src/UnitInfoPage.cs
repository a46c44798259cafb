/*
 * Drives a unit information panel. SetUnitData (own unit) or SetUnitData_Enemy (opponent) stores
 * the CharactorUI, hands its inventories to the item, skill and model managers, and sums equipment
 * stat bonuses by star tier. Both then fill the league item slots and call Rebuild, which derives
 * HP, damage, defense and speeds and writes every label. The isEnemy flag set by those methods
 * picks Rebuild's branch. Stat points spent through AddVital, AddATK and AddDEF stay pending in
 * the temp_ADD fields until ADD_Comfirm or OnClose commits them or ADD_Cancel refunds them. One of
 * the two setup methods must run before Rebuild, the add handlers or OnClose, because they all
 * read _SetUnit_Data.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class UnitInfoPage:MonoBehaviour,IpanelDepthManager {

	/// <summary>
	/// Cash price of a stat rollback. OnRollback shows it on the confirm page, and Confirm_Yes
	/// checks it against the player's cash and then deducts it.
	/// </summary>
	public int Rollback_cost;

	public PersonaPage charinfoPage;
	public Warning warningPage;
	public UseConfirm UstconfirmPage;

	public CharactorUI _SetUnit_Data;
	public CanClassComboUIManager CanClassComboUIMan;


	public UISprite _SetUnit_ID;
	public UILabel _SetUnit_Name;
	public UILabel _SetUnit_Level;
	public UILabel _SetUnit_exp_label;
	public UILabel _SetUnit_exp_max_label;
	public UISprite _SetUnit_exp;
	public UISprite _SetUnit_exp_max;
	public UILabel _SetUnit_salary;
	public UISprite _SetUnit_maxlev;
	public UILabel _SetUnit_rarity_label;
	public UILabel _SetUnit_tag_label;
	public UISprite _SetUnit_rarity;
	public UISprite _SetUnit_tag;
	/// <summary>
	/// Equipment bonuses summed by the setup methods from the unit's item inventory, one total per
	/// stat. Each is reset to 0 at the start of every setup call, so bonuses never carry over from
	/// the previously shown unit.
	/// </summary>
	public float Item_VITAL;
	public float Item_ATK;
	public float Item_DEF;
	public float Item_ATKSPEED;
	public float Item_MOVESPEED;

	/// <summary>
	/// Stat points spent in the panel but not yet committed. Rebuild adds them to the base and
	/// permanent bonus values for display. ADD_Comfirm or OnClose moves them into the unit's *_ADD
	/// fields, and ADD_Cancel returns them to addPoint.
	/// </summary>
	public float temp_ADDVITAL;
	public float temp_ADDATK;
	public float temp_ADDDEF;

	/// <summary>
	/// Stat-derived values before item bonuses, recomputed by every Rebuild: vitality times 4 plus
	/// 100, attack times 1.0, and defense times 1.3.
	/// </summary>
	[HideInInspector]public float ItemApply_VITAL;
	[HideInInspector]public float ItemApply_ATK;
	[HideInInspector]public float ItemApply_DEF;
	
	/// <summary>
	/// Final displayed combat values that Rebuild computes from the ItemApply and Item totals, the
	/// unit model and, for enemies, the difficulty.
	/// </summary>
	public float HP;
	public float Damage;
	public float Defense;
	public float ATKSpeed;
	public float MOVSpeed;
	public UILabel _SetUnit_VITAL;
	public UILabel _SetUnit_ATK;
	public UILabel _SetUnit_DEF;
	public UILabel _SetUnit_ATKSPEED;
	public UILabel _SetUnit_MOVESPEED;
	public UILabel _SetUnit_HP;
	public UILabel _SetUnit_Damage;
	public UILabel _SetUnit_Defense;
	public UILabel _SetUnit_ATKSpeed;
	public UILabel _SetUnit_MOVSpeed;
	public UILabel _SetUnit_Diligence;
	public UILabel _SetUnit_Intelligence;
	public UILabel _SetUnit_Physical;
	public UILabel _SetUnit_Courage;
	public UILabel _SetUnit_AddPoint;
	public UISprite _SetUnit_Vital_ADD;
	public UISprite _SetUnit_ATK_ADD;
	public UISprite _SetUnit_DEF_ADD;

	public InventoryManager Unit_invenMan;
	public SkillInventoryManager Unit_SkillinvenMan;
	public UnitInfo_ObjManager Unit_ObjMan;

	public GameObject IventoryEditButton;
	public GameObject RoolBackButton;
	public GameObject AddOptionObj;

	public GameObject m_kItemEquip;
	
	/// <summary>
	/// Chooses Rebuild's branch. The enemy branch hides salary, rarity, tag, traits, the add-point
	/// buttons and the edit buttons. OnClose also skips saving while this is true.
	/// </summary>
	public bool isEnemy;

	/// <summary>
	/// Stage context kept only by SetUnitData_Enemy. When it is null, the enemy HP bonus follows
	/// battle difficulty alone. When it is set, an invasion stage gets no bonus.
	/// </summary>
	private StageInfo m_stageInfo;

    //Info Window
    public UILabel classname;

    //info open audio
    public AudioClip OpenUnitInfoClick_Sound;





    /// <summary>
    /// League items shown in the slots. This list is replaced on every setup call, from the
    /// player's league inventory for own units or from the caller's list for enemies.
    /// </summary>
    public List<LeagueItem> OwnedLeagueItems_Unit = new List<LeagueItem>();
    /// <summary>
    /// Fixed UI slots filled in order from OwnedLeagueItems_Unit. Items beyond the slot count are
    /// not displayed.
    /// </summary>
    public List<LeagueItemSlot_ShowTooltip> LeagueItemSlots = new List<LeagueItemSlot_ShowTooltip>();

    //클래스 업그레이드 가능 여부 표시
    public UISprite m_SpriteClassUpgradeInfoFlag;
    public UILabel m_LabelClassUpgradeInfo;

    //파워스킬 스킬 n에서 n+1로 업그레이드 클래스 변수
    public PowerSkillUp m_kPSkillUpgrade;

    public void Start()
    {
        
    }


	/// <summary>
	/// Opens the panel for one of the player's own units. It resets pending points and item totals,
	/// binds the unit's item and skill inventories and its model, sums equipment bonuses, fills the
	/// league slots and finally calls Rebuild.
	/// </summary>
	public void SetUnitData(CharactorUI _data)
	{
		// Pending points left from a previously shown unit must not be applied to this one.
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClick_Sound, false);
        }
		

		// The class combo display is cleared before it is set, so entries from the last unit don't
		// remain.
		CanClassComboUIMan.ReSet();
		CanClassComboUIMan.Set((EUnitID)_data.unitID);

		// This global flag stays true while the panel is open, and OnClose clears it.
		PlayerData.instance.Unitinfomode = true;


		isEnemy = false;
		Item_VITAL = 0f;
		Item_ATK = 0f;
		Item_DEF = 0f;
		Item_ATKSPEED = 0f;
		Item_MOVESPEED = 0f;

		_SetUnit_Data = _data;



        // Picks the class-upgrade flag sprite and text by numeric unit ID range: 1–126, 130–138 or
        // 1001–1117. IDs outside these ranges keep whatever flag and text the panel last showed.
        if ((int)_SetUnit_Data.unitID >= 1 && (int)_SetUnit_Data.unitID <= 126)
        {
            m_SpriteClassUpgradeInfoFlag.spriteName = "flag_kingdomknights";
            m_LabelClassUpgradeInfo.text = Localization.instance.Get("charactorInfoWindowKingdom");
        }
        else if ((int)_SetUnit_Data.unitID >= 130 && (int)_SetUnit_Data.unitID <= 138)
        {
            m_SpriteClassUpgradeInfoFlag.spriteName = "flag_militia";
            m_LabelClassUpgradeInfo.text = Localization.instance.Get("charactorInfoWindowMili");
        }
        else if ((int)_SetUnit_Data.unitID >= 1001 && (int)_SetUnit_Data.unitID <= 1117)
        {
            m_SpriteClassUpgradeInfoFlag.spriteName = "flag_militia";
            m_LabelClassUpgradeInfo.text = Localization.instance.Get("charactorInfoWindowhiredsoldier");
        }

     

		// The item manager gets the unit's own inventory object and is told which unit owns it
		// before OpenStart builds its view.
		Unit_invenMan.inventory = _SetUnit_Data.heroinven;
        Unit_invenMan.inventory.unitID = (UnitID)_SetUnit_Data.unitID;
		Unit_invenMan.OpenStart();

		Unit_SkillinvenMan.inventory = _SetUnit_Data.heroskill;
		// The skill list is replaced with the skills returned for this unit ID before the skill
		// manager opens. The power-skill ID and level are copied across first.
		Unit_SkillinvenMan.inventory.skill = Unit_SkillinvenMan.inventory.GetHaveSkill(_SetUnit_Data.unitID);
        Unit_SkillinvenMan.m_ePSkillID = _SetUnit_Data.m_ePSkillID;
        Unit_SkillinvenMan.m_iPSkillLevel = _SetUnit_Data.m_iPSkillLevel;
        Unit_SkillinvenMan.m_UnitID = _SetUnit_Data.unitID;
		Unit_SkillinvenMan.OpenStart();

		// The previous unit model is closed before the new one is set up. Rebuild later reads the
		// new model's BaseUnit and attack clip for the speed values.
		Unit_ObjMan.OnClose();
		Unit_ObjMan.SetUnitData(_SetUnit_Data);

		// Sums one stat bonus per item. An item's StatEffected chooses which total grows, and its
		// star tier chooses which of the six stat columns is added. For example, a vitality item
		// at Star2 with Stat2Star 15 adds 15 to Item_VITAL.
		foreach(ItemUI itemDataValue in _SetUnit_Data.heroinven.item)
		{
			// Items with IDs above 2000 add nothing to the totals here; for them Rebuild is called
			// instead.
			if((int)itemDataValue.itemID > 2000)
			{
				Rebuild();
			}
			else
			{
				// Items that the item database doesn't know are skipped and contribute no bonus.
				ItemData _itemValue = PlayerData.instance.itemDB.GetItemData(itemDataValue.itemID);

				if(_itemValue == null)
					continue;

				// A star value outside Base to Star5, or a stat outside these five, adds nothing.
				if(_itemValue.StatEffected == EUnitStatistic.USTAT_VITATLITY)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_VITAL += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_VITAL += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_VITAL += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_VITAL += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_VITAL += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_VITAL += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_DAMAGE)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_ATK += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_ATK += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_ATK += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_ATK += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_ATK += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_ATK += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_DEFENSE)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_DEF += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_DEF += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_DEF += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_DEF += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_DEF += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_DEF += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_ATKSPEED += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_ATKSPEED += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_ATKSPEED += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_ATKSPEED += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_ATKSPEED += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_ATKSPEED += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_MOVESPEED += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_MOVESPEED += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_MOVESPEED += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_MOVESPEED += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_MOVESPEED += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_MOVESPEED += _itemValue.Stat5Star;
				}
			}

		}


        // The slots are first set to null so that slots without a matching item show empty, then
        // filled by index from the fetched list.
        OwnedLeagueItems_Unit.Clear();
        OwnedLeagueItems_Unit = PlayerData.instance.LeagueInventory.GetHaveLeagueItems_inUnit();
        for (int i = 0; i < LeagueItemSlots.Count; i++)
        {
            LeagueItemSlots[i].Set(null);
        }

        // With three slots and five items, only items 0–2 appear. With one item, slots 1 and 2
        // stay empty.
        for (int divcnt = 0; divcnt < OwnedLeagueItems_Unit.Count; ++divcnt)
        {
            if (divcnt < LeagueItemSlots.Count)
            {
                LeagueItemSlots[divcnt].Set(OwnedLeagueItems_Unit[divcnt]);
            }

        }
		// This runs after the item totals and the model are in place, since Rebuild reads both.
		Rebuild();
	}


    /// <summary>
    /// Opens the panel for an opponent's unit. It follows the same flow as SetUnitData but stores
    /// the stage, sets isEnemy, forces some items to Star5, takes league items from the caller,
    /// opens the item view with OpenStart_Enemy after summing, and hides the Equip child at the
    /// end.
    /// </summary>
    public void SetUnitData_Enemy(CharactorUI _data, List<LeagueItem> oppLeagueItems, StageInfo _stageInfo = null)
	{
		// A null stage is allowed, and Rebuild then uses battle difficulty alone for the HP bonus.
		m_stageInfo = _stageInfo;

        temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;

        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClick_Sound, false);
        }	

		CanClassComboUIMan.ReSet();
		CanClassComboUIMan.Set((EUnitID)_data.unitID);

		PlayerData.instance.Unitinfomode = true;

		// This must be set before Rebuild so that the enemy branch is chosen.
		isEnemy = true;
		Item_VITAL = 0f;
		Item_ATK = 0f;
		Item_DEF = 0f;
		Item_ATKSPEED = 0f;
		Item_MOVESPEED = 0f;
		
		_SetUnit_Data = _data;

        // Enemy units always show this flag and label, whatever their unit ID.
        m_SpriteClassUpgradeInfoFlag.spriteName = "flag_militia";
        m_LabelClassUpgradeInfo.text = Localization.instance.Get("charactorInfoWindowhiredsoldier");

		Unit_invenMan.inventory = _SetUnit_Data.heroinven;
		// A "_temp_enemy" suffix is appended to the inventory's existing prefix, and the inventory
		// is marked as a hero inventory, before OpenStart_Enemy runs.
		Unit_invenMan.inventory._prefix = Unit_invenMan.inventory._prefix + "_temp_enemy";
		Unit_invenMan.inventory.bheroinventory = true;
		Unit_invenMan.inventory.unitID = (UnitID)_SetUnit_Data.unitID;

		Unit_SkillinvenMan.inventory = _SetUnit_Data.heroskill;
		Unit_SkillinvenMan.inventory.skill = Unit_SkillinvenMan.inventory.GetHaveSkill(_SetUnit_Data.unitID);
		Unit_SkillinvenMan.m_UnitID = _SetUnit_Data.unitID;

        Unit_SkillinvenMan.m_ePSkillID = _SetUnit_Data.m_ePSkillID;
        Unit_SkillinvenMan.m_iPSkillLevel = _SetUnit_Data.m_iPSkillLevel;

		Unit_SkillinvenMan.OpenStart();

		Unit_ObjMan.OnClose();
		Unit_ObjMan.SetUnitData(_SetUnit_Data);

		// Unlike SetUnitData, the database lookup and null skip come before the above-2000 check
		// here, so unknown items never reach Rebuild inside the loop.
		foreach(ItemUI itemDataValue in _SetUnit_Data.heroinven.item)
		{
			ItemData _itemValue = PlayerData.instance.itemDB.GetItemData(itemDataValue.itemID);

			if(_itemValue == null)
				continue;

			if((int)itemDataValue.itemID > 2000)
			{
				Rebuild();
			}
			else
			{
				// Items with IDs 1000–1040 have their star overwritten to Star5 on the item object
				// itself. They then always add their Stat5Star value.
				if((int)itemDataValue.itemID >= 1000 && (int)itemDataValue.itemID <= 1040)
				{
					itemDataValue.star = ItemStar.Star5;
				}

				if(_itemValue.StatEffected == EUnitStatistic.USTAT_VITATLITY)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_VITAL += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_VITAL += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_VITAL += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_VITAL += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_VITAL += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_VITAL += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_DAMAGE)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_ATK += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_ATK += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_ATK += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_ATK += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_ATK += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_ATK += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_DEFENSE)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_DEF += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_DEF += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_DEF += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_DEF += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_DEF += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_DEF += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_ATTACKSPEED)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_ATKSPEED += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_ATKSPEED += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_ATKSPEED += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_ATKSPEED += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_ATKSPEED += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_ATKSPEED += _itemValue.Stat5Star;
				}
				else if(_itemValue.StatEffected == EUnitStatistic.USTAT_MOVESPEED)
				{
					if(itemDataValue.star == ItemStar.Base)
						Item_MOVESPEED += _itemValue.StatBase;
					else if(itemDataValue.star == ItemStar.Star1)
						Item_MOVESPEED += _itemValue.Stat1Star;
					else if(itemDataValue.star == ItemStar.Star2)
						Item_MOVESPEED += _itemValue.Stat2Star;
					else if(itemDataValue.star == ItemStar.Star3)
						Item_MOVESPEED += _itemValue.Stat3Star;
					else if(itemDataValue.star == ItemStar.Star4)
						Item_MOVESPEED += _itemValue.Stat4Star;
					else if(itemDataValue.star == ItemStar.Star5)
						Item_MOVESPEED += _itemValue.Stat5Star;
				}
			}
		}

        

		// The enemy item view opens only after the star overrides above, so it shows the changed
		// stars.
		Unit_invenMan.OpenStart_Enemy();

        OwnedLeagueItems_Unit.Clear();
        // The caller's list is taken as is, and an empty list leaves every slot empty.
        OwnedLeagueItems_Unit = oppLeagueItems;
        for (int i = 0; i < LeagueItemSlots.Count; i++)
        {
            LeagueItemSlots[i].Set(null);
        }

        for (int divcnt = 0; divcnt < OwnedLeagueItems_Unit.Count; ++divcnt)
        {
            if (divcnt < LeagueItemSlots.Count)
            {
                LeagueItemSlots[divcnt].Set(OwnedLeagueItems_Unit[divcnt]);
            }

        }

		// Rebuild must run with isEnemy already true so that the enemy-only hiding is applied.
		Rebuild();

		// Hides the child named "Equip" after Rebuild, so enemy units have no equip entry.
		// SetUnitData does not turn it back on.
		transform.Find("Equip").gameObject.SetActive(false);
	}


	/// <summary>
	/// Recomputes and redraws every value from _SetUnit_Data, the pending points, the item totals
	/// and the current unit model, then rebuilds each league slot. Setup, each add or confirm
	/// action and a rollback all call this method, so any stat change must be followed by a call to
	/// it.
	/// </summary>
	public void Rebuild()
	{
		// Per-point conversion rates shared by both branches. HP also gets a flat 100 added in
		// ItemApply_VITAL.
		float VitToHP = 4f;  //생명력 1당 HP 추가 수치
		float AtkToDmg = 1.0f; //공격력 1당 Damage 추가 수치
		float DefToDef = 1.3f; //방어력 1당 Defense 추가 수치

		// Both branches compute HP, Damage and Defense the same way. Only the enemy branch adds a
		// difficulty HP bonus and blanks the player-only fields.
		if(isEnemy)
		{
            classname.text = Localization.instance.Get(((UnitID)_SetUnit_Data.unitID).ToString());
            _SetUnit_ID.spriteName = "title_" + ((UnitID)_SetUnit_Data.unitID).ToString();
			_SetUnit_Name.text = _SetUnit_Data.Name;
            

			//Lv
			if(_SetUnit_Data.lev < 40)
			{
				// Below level 40 the level text is shown. At 40 or above, the max-level marker is
				// shown instead. The enemy branch hides the experience bar and labels in both
				// cases.
				_SetUnit_Level.alpha = 1.0f;
				_SetUnit_Level.text = "Lv" + _SetUnit_Data.lev.ToString();
				
				_SetUnit_exp_label.alpha = 0;
				_SetUnit_exp_max_label.alpha = 0;
				
				_SetUnit_exp.transform.localScale = new Vector3(0f, 1f, 1f);
				_SetUnit_exp.alpha = 0;
				_SetUnit_exp_max.alpha = 0;

				_SetUnit_maxlev.alpha = 0;
			}
			else
			{
				//Level MAX
				_SetUnit_Level.alpha = 0;

				_SetUnit_exp_label.alpha = 0;
				_SetUnit_exp_max_label.alpha = 0;
				
				_SetUnit_exp.alpha = 0;
				_SetUnit_exp_max.alpha = 0;

				_SetUnit_maxlev.alpha = 1.0f;
			}

			//Exp
			_SetUnit_exp.transform.localScale = new Vector3(0f, 1f, 1f);
			_SetUnit_exp.alpha = 0;
			_SetUnit_exp_max.alpha = 0;

			_SetUnit_maxlev.alpha = 0;

			//Salary
			_SetUnit_salary.transform.parent.gameObject.SetActiveRecursively(false);
			
			//Rarity tag
			_SetUnit_rarity.alpha = 0;
			_SetUnit_rarity_label.text = string.Empty;
			
			//Unit Tag
			_SetUnit_tag.alpha = 0;
			_SetUnit_tag_label.text = string.Empty;

			//VITAL
			_SetUnit_VITAL.text = ((int)(_SetUnit_Data.VITAL + _SetUnit_Data.VITAL_ADD + temp_ADDVITAL)).ToString() + "(+" + ((int)Item_VITAL).ToString() + ")";

			//ATK
			_SetUnit_ATK.text = ((int)(_SetUnit_Data.ATK + _SetUnit_Data.ATK_ADD + temp_ADDATK)).ToString() + "(+" + ((int)Item_ATK).ToString() + ")";

			//DEF
			_SetUnit_DEF.text = ((int)(_SetUnit_Data.DEF + _SetUnit_Data.DEF_ADD + temp_ADDDEF)).ToString() + "(+" + ((int)Item_DEF).ToString() + ")";

			//Temp
			ItemApply_VITAL = 100f + (_SetUnit_Data.VITAL + _SetUnit_Data.VITAL_ADD + temp_ADDVITAL) * VitToHP;
			// Derived stat example: VITAL 10, VITAL_ADD 2 and 1 pending point give ItemApply_VITAL
			// = 100 + 13 × 4 = 152. ATK 20 gives 20 × 1.0 = 20, and DEF 10 gives 10 × 1.3 = 13.
			ItemApply_ATK = (_SetUnit_Data.ATK + _SetUnit_Data.ATK_ADD + temp_ADDATK) * AtkToDmg;
			ItemApply_DEF = (_SetUnit_Data.DEF + _SetUnit_Data.DEF_ADD + temp_ADDDEF) * DefToDef;
			
			//ATK SPEED
			_SetUnit_ATKSPEED.transform.parent.gameObject.SetActiveRecursively(false);
	
			//MOVE SPEED
			_SetUnit_MOVESPEED.transform.parent.gameObject.SetActiveRecursively(false);
			
			//HP
			if (m_stageInfo == null)
			{
				// Enemy HP adds the vitality value and item vitality, plus 300 on hard, 100 on
				// normal and nothing on easy. An invasion stage skips the bonus. For example, 152
				// + 20 item vitality on hard gives 472. A difficulty outside these three leaves HP
				// at its previous value.
				if (PlayerData.instance.battleDifficulty == Difficulty.hard)
					HP = ItemApply_VITAL + Item_VITAL + 300f;
				else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
					HP = ItemApply_VITAL + Item_VITAL + 100f;
				else if (PlayerData.instance.battleDifficulty == Difficulty.easy)
					HP = ItemApply_VITAL + Item_VITAL;
			}
			else if (m_stageInfo.isinvasion)
				HP = ItemApply_VITAL + Item_VITAL;
			else if (PlayerData.instance.battleDifficulty == Difficulty.hard)
				HP = ItemApply_VITAL + Item_VITAL + 300f;
			else if (PlayerData.instance.battleDifficulty == Difficulty.normal)
				HP = ItemApply_VITAL + Item_VITAL + 100f;
			else if (PlayerData.instance.battleDifficulty == Difficulty.easy)
				HP = ItemApply_VITAL + Item_VITAL;

            // Listed large unit IDs multiply the finished HP by 1.8, 2.1, 2.4 or 2.6. For example,
            // 472 × 1.8 = 849.6, which is shown as 849 after the int cast. This runs after the
            // difficulty bonus, so the bonus is multiplied too.
            if (_SetUnit_Data.unitID == EUnitID.C_GOLIATH || _SetUnit_Data.unitID == EUnitID.C_TITIAN || _SetUnit_Data.unitID == EUnitID.C_ATLAS ||
                _SetUnit_Data.unitID == EUnitID.P_ATLAS || _SetUnit_Data.unitID == EUnitID.C_STOMPER || _SetUnit_Data.unitID == EUnitID.P_STOMPER ||
                _SetUnit_Data.unitID == EUnitID.C_Rebel_GOLIATH || _SetUnit_Data.unitID == EUnitID.C_Rebel_TITIAN || _SetUnit_Data.unitID == EUnitID.C_Rebel_ATLAS ||
                _SetUnit_Data.unitID == EUnitID.C_Rebel_STOMPER)
            {
                HP = HP * 1.8f;
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_CYCLOPS || _SetUnit_Data.unitID == EUnitID.C_COLOSSUS || _SetUnit_Data.unitID == EUnitID.P_COLOSSUS ||
                _SetUnit_Data.unitID == EUnitID.C_Rebel_CYCLOPS || _SetUnit_Data.unitID == EUnitID.C_Rebel_COLOSSUS)
            {
                HP = HP * 2.1f;
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_GIGANTES || _SetUnit_Data.unitID == EUnitID.C_Rebel_GIGANTES)
            {
                HP = HP * 2.4f;
            }
            else if (_SetUnit_Data.unitID == EUnitID.P_GIGANTES)
            {
                HP = HP * 2.6f;
            }


			//Damage
			Damage = ItemApply_ATK + Item_ATK;
			
			//Defense
			Defense = ItemApply_DEF + Item_DEF;
			
			//ATTACK SPEED
			if(Unit_ObjMan._Set_UnitObj != null && Unit_ObjMan._Set_UnitObj.GetComponent<BaseUnit>()!=null)
			{						
				// Attack speed is attacks per second: the inverse of the "attack" clip length
				// times the unit's attackSpeed. A 0.5 s clip with attackSpeed 1.2 gives 2.4.
				// Without a model, a BaseUnit or the clip, the value is 0. Move speed adds the
				// item bonus to the unit's base moveSpeed.
				BaseUnit _baseunit = Unit_ObjMan._Set_UnitObj.GetComponent<BaseUnit>();
				AnimationClip _attack = Unit_ObjMan._Set_UnitObj.animation.GetClip("attack");
				if(_attack != null)
				{
					ATKSpeed = (1f/_attack.length)*_baseunit.attackSpeed;
				}
				else
				{
					ATKSpeed = 0f;
				}
				
				MOVSpeed = _baseunit.moveSpeed + Item_MOVESPEED;
			}
			else
			{
				ATKSpeed = 0f;
				MOVSpeed = 0f;
			}
			
			

			// The labels truncate toward zero through int casts, so 849.6 shows as 849.
			_SetUnit_HP.text = ((int)HP).ToString();
			_SetUnit_Damage.text = ((int)Damage).ToString();
			_SetUnit_Defense.text = ((int)Defense).ToString();
			// Values of zero or below show a plain "0". Positive values show one decimal, so 2.4
			// shows as "2.4" and 2.45 as "2.5" or "2.4" depending on rounding.
			if(ATKSpeed <=0)
			{
				_SetUnit_ATKSpeed.text = "0";
			}
			else
			{
				_SetUnit_ATKSpeed.text = string.Format("{0:f1}", ATKSpeed);
			}

			
			if(MOVSpeed <=0)
			{
				_SetUnit_MOVSpeed.text = "0";
			}
			else
			{
				_SetUnit_MOVSpeed.text = string.Format("{0:f1}", MOVSpeed);
			}
			
			_SetUnit_Diligence.text = string.Empty;
			_SetUnit_Intelligence.text = string.Empty;
			_SetUnit_Physical.text = string.Empty;
			_SetUnit_Courage.text = string.Empty;
			_SetUnit_AddPoint.text = string.Empty;
			
			// Enemies never get the add-point buttons, the inventory edit button, the rollback
			// button or the pending-option panel.
			_SetUnit_Vital_ADD.gameObject.SetActiveRecursively(false);
			_SetUnit_ATK_ADD.gameObject.SetActiveRecursively(false);
			_SetUnit_DEF_ADD.gameObject.SetActiveRecursively(false);
			
			IventoryEditButton.SetActiveRecursively(false);
			RoolBackButton.SetActiveRecursively(false);
			AddOptionObj.SetActiveRecursively(false);
		}
		else
		{
            // This branch is for the player's own unit. It shows experience, salary, rarity, tag,
            // traits and the add-point controls, and applies no difficulty bonus to HP.
            classname.text = Localization.instance.Get(((UnitID)_SetUnit_Data.unitID).ToString());
            _SetUnit_ID.spriteName = "title_" + ((UnitID)_SetUnit_Data.unitID).ToString();
			_SetUnit_Name.text = _SetUnit_Data.Name;

			//Lv
			if(_SetUnit_Data.lev < 40)
			{
				_SetUnit_Level.alpha = 1.0f;
				_SetUnit_Level.text = "Lv" + _SetUnit_Data.lev.ToString();
				
				_SetUnit_exp_label.alpha = 1.0f;
				// The experience labels show as "(current" and "/max)" and read together as
				// "(30/120)".
				_SetUnit_exp_label.text = "(" + ((int)(_SetUnit_Data.current_exp)).ToString();
				
				_SetUnit_exp_max_label.alpha = 1.0f;
				_SetUnit_exp_max_label.text = "/" + ((int)(_SetUnit_Data.current_exp_Max)).ToString() + ")";
				
				_SetUnit_exp.alpha = 1.0f;
				_SetUnit_exp_max.alpha = 1.0f;
				
				_SetUnit_maxlev.alpha = 0;
				// The bar is scaled horizontally by the ratio of current to maximum experience.
				// This is only set below level 40; at max level the bar is hidden.
				_SetUnit_exp.transform.localScale = new Vector3(_SetUnit_Data.current_exp / _SetUnit_Data.current_exp_Max, 1f, 1f);
			}
			else
			{
				//Level MAX
				_SetUnit_Level.alpha = 0;
				
				_SetUnit_exp_label.alpha = 0;
				_SetUnit_exp_max_label.alpha = 0;
				
				_SetUnit_exp.alpha = 0;
				_SetUnit_exp_max.alpha = 0;
			
				_SetUnit_maxlev.alpha = 1.0f;
			}

			//Salary
			_SetUnit_salary.transform.parent.gameObject.SetActiveRecursively(true);
			// Salary is computed with the total of pending points, so spending a point updates the
			// shown salary before it is confirmed.
			_SetUnit_salary.text = CharactorUI.Get_Salary(_SetUnit_Data, temp_ADDVITAL + temp_ADDATK + temp_ADDDEF).ToString();

			//Rarity tag
			_SetUnit_rarity.alpha = 1.0f;
			// The rarity and tag sprites come from the lookup methods below. The label text is the
			// localized enum name.
			_SetUnit_rarity.spriteName = RarityChange(_SetUnit_Data.rarity);
			_SetUnit_rarity_label.text = Localization.instance.Get(_SetUnit_Data.rarity.ToString());
			
			//Unit Tag
			_SetUnit_tag.alpha = 1.0f;
			_SetUnit_tag.spriteName = TagChange(_SetUnit_Data.tag);
			_SetUnit_tag_label.text = Localization.instance.Get(_SetUnit_Data.tag.ToString());

			//VITAL
			_SetUnit_VITAL.text = ((int)(_SetUnit_Data.VITAL + _SetUnit_Data.VITAL_ADD + temp_ADDVITAL)).ToString() + "(+" + ((int)Item_VITAL).ToString() + ")";
			
			//ATK
			_SetUnit_ATK.text = ((int)(_SetUnit_Data.ATK + _SetUnit_Data.ATK_ADD + temp_ADDATK)).ToString() + "(+" + ((int)Item_ATK).ToString() + ")";
			
			//DEF
			_SetUnit_DEF.text = ((int)(_SetUnit_Data.DEF + _SetUnit_Data.DEF_ADD + temp_ADDDEF)).ToString() + "(+" + ((int)Item_DEF).ToString() + ")";

			//Temp
			ItemApply_VITAL = 100f + (_SetUnit_Data.VITAL + _SetUnit_Data.VITAL_ADD + temp_ADDVITAL) * VitToHP;
			// Same conversions as the enemy branch. Here HP is ItemApply_VITAL plus Item_VITAL
			// with no difficulty bonus, and the large-unit multipliers are then applied further
			// down.
			ItemApply_ATK = (_SetUnit_Data.ATK + _SetUnit_Data.ATK_ADD + temp_ADDATK) * AtkToDmg;
			ItemApply_DEF = (_SetUnit_Data.DEF + _SetUnit_Data.DEF_ADD + temp_ADDDEF) * DefToDef;

			//ATK SPEED
			_SetUnit_ATKSPEED.transform.parent.gameObject.SetActiveRecursively(false);
			
			//MOVE SPEED
			_SetUnit_MOVESPEED.transform.parent.gameObject.SetActiveRecursively(false);

			//HP
			HP = ItemApply_VITAL + Item_VITAL;

			//Damage
			Damage = ItemApply_ATK + Item_ATK;
			
			//Defense
			Defense = ItemApply_DEF + Item_DEF;

			//ATTACK SPEED
			if(Unit_ObjMan._Set_UnitObj != null && Unit_ObjMan._Set_UnitObj.GetComponent<BaseUnit>()!=null)
			{						
				BaseUnit _baseunit = Unit_ObjMan._Set_UnitObj.GetComponent<BaseUnit>();
				AnimationClip _attack = Unit_ObjMan._Set_UnitObj.animation.GetClip("attack");
				if(_attack != null)
				{
					ATKSpeed = (1f/_attack.length)*_baseunit.attackSpeed;
				}
				else
				{
					ATKSpeed = 0f;
				}
				
				MOVSpeed = _baseunit.moveSpeed + Item_MOVESPEED;
			}
			else
			{
				ATKSpeed = 0f;
				MOVSpeed = 0f;
			}

            // The multipliers run after the speed block here but before the labels, so the
            // displayed HP always includes them.
            if (_SetUnit_Data.unitID == EUnitID.C_GOLIATH || _SetUnit_Data.unitID == EUnitID.C_TITIAN || _SetUnit_Data.unitID == EUnitID.C_ATLAS ||
                _SetUnit_Data.unitID == EUnitID.P_ATLAS || _SetUnit_Data.unitID == EUnitID.C_STOMPER || _SetUnit_Data.unitID == EUnitID.P_STOMPER ||
                _SetUnit_Data.unitID == EUnitID.C_Rebel_GOLIATH || _SetUnit_Data.unitID == EUnitID.C_Rebel_TITIAN || _SetUnit_Data.unitID == EUnitID.C_Rebel_ATLAS ||
                _SetUnit_Data.unitID == EUnitID.C_Rebel_STOMPER)
            {
                HP = HP * 1.8f;
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_CYCLOPS || _SetUnit_Data.unitID == EUnitID.C_COLOSSUS || _SetUnit_Data.unitID == EUnitID.P_COLOSSUS ||
                _SetUnit_Data.unitID == EUnitID.C_Rebel_CYCLOPS || _SetUnit_Data.unitID == EUnitID.C_Rebel_COLOSSUS)
            {
                HP = HP * 2.1f;
            }
            else if (_SetUnit_Data.unitID == EUnitID.C_GIGANTES || _SetUnit_Data.unitID == EUnitID.C_Rebel_GIGANTES)
            {
                HP = HP * 2.4f;
            }
            else if (_SetUnit_Data.unitID == EUnitID.P_GIGANTES)
            {
                HP = HP * 2.6f;
            }
            

			_SetUnit_HP.text = ((int)HP).ToString();
			_SetUnit_Damage.text = ((int)Damage).ToString();
			_SetUnit_Defense.text = ((int)Defense).ToString();

			if(ATKSpeed <=0)
			{
				_SetUnit_ATKSpeed.text = "0";
			}
			else
			{
				_SetUnit_ATKSpeed.text = string.Format("{0:f1}", ATKSpeed);
			}

			
			if(MOVSpeed <=0)
			{
				_SetUnit_MOVSpeed.text = "0";
			}
			else
			{
				_SetUnit_MOVSpeed.text = string.Format("{0:f1}", MOVSpeed);
			}
			
			// The trait values are shown through localization, using their enum names as keys.
			_SetUnit_Diligence.text = Localization.instance.Get(_SetUnit_Data.diligence.ToString());
			_SetUnit_Intelligence.text = Localization.instance.Get(_SetUnit_Data.intelligence.ToString());
			_SetUnit_Physical.text = Localization.instance.Get(_SetUnit_Data.physical.ToString());
			_SetUnit_Courage.text = Localization.instance.Get(_SetUnit_Data.courages.ToString());
			
			// The three add buttons appear only while the unit has unspent points. The add
			// handlers hide them first and rely on this check to show them again.
			if(_SetUnit_Data.addPoint <= 0)
			{
				_SetUnit_AddPoint.text = string.Empty;
				
				_SetUnit_Vital_ADD.gameObject.SetActiveRecursively(false);
				_SetUnit_ATK_ADD.gameObject.SetActiveRecursively(false);
				_SetUnit_DEF_ADD.gameObject.SetActiveRecursively(false);
			}
			else
			{
				// The localized "addpoint_unitinfo" string is used as a format pattern, with the
				// point count as {0}.
				_SetUnit_AddPoint.text = string.Format(Localization.instance.Get("addpoint_unitinfo"), _SetUnit_Data.addPoint);
				
				_SetUnit_Vital_ADD.gameObject.SetActiveRecursively(true);
				_SetUnit_ATK_ADD.gameObject.SetActiveRecursively(true);
				_SetUnit_DEF_ADD.gameObject.SetActiveRecursively(true);
			}
			
			
			// The confirm/cancel option panel appears only while some points are pending.
			if(temp_ADDVITAL + temp_ADDATK + temp_ADDDEF >0)
			{
				AddOptionObj.SetActiveRecursively(true);
			}
			else
			{
				AddOptionObj.SetActiveRecursively(false);
			}
			
			IventoryEditButton.SetActiveRecursively(true);
			
			// Rollback is offered only when permanent bonuses exist. Pending points alone don't
			// count.
			if(_SetUnit_Data.VITAL_ADD + _SetUnit_Data.ATK_ADD + _SetUnit_Data.DEF_ADD > 0)
			{
				RoolBackButton.SetActiveRecursively(true);
			}
			else
			{
				RoolBackButton.SetActiveRecursively(false);
			}
		}

        // This runs for both branches, after the setup methods have filled the slots.
        for (int divcnt = 0; divcnt < LeagueItemSlots.Count; ++divcnt)
        {
            LeagueItemSlots[divcnt].Rebuild();
        }
	}
			
	
	//ADD Vital
	public void AddVital()
	{
		// Spends one stat point on vitality. All three add buttons are hidden first, and Rebuild
		// shows them again only if addPoint is still above 0. With addPoint 1, one click leaves 0
		// and the buttons stay hidden. The point stays pending in temp_ADDVITAL.
		_SetUnit_Vital_ADD.gameObject.SetActiveRecursively(false);
		_SetUnit_ATK_ADD.gameObject.SetActiveRecursively(false);
		_SetUnit_DEF_ADD.gameObject.SetActiveRecursively(false);
		
		_SetUnit_Data.addPoint -= 1;
		temp_ADDVITAL += 1;

		Rebuild();
	}
	
	/// <summary>
	/// Same as AddVital, but the point goes to pending attack.
	/// </summary>
	public void AddATK()
	{
		_SetUnit_Vital_ADD.gameObject.SetActiveRecursively(false);
		_SetUnit_ATK_ADD.gameObject.SetActiveRecursively(false);
		_SetUnit_DEF_ADD.gameObject.SetActiveRecursively(false);

		_SetUnit_Data.addPoint -= 1;
		temp_ADDATK += 1;

		Rebuild();
	}
	
	/// <summary>
	/// Same as AddVital, but the point goes to pending defense.
	/// </summary>
	public void AddDEF()
	{
		_SetUnit_Vital_ADD.gameObject.SetActiveRecursively(false);
		_SetUnit_ATK_ADD.gameObject.SetActiveRecursively(false);
		_SetUnit_DEF_ADD.gameObject.SetActiveRecursively(false);

		_SetUnit_Data.addPoint -= 1;
		temp_ADDDEF += 1;

		Rebuild();
	}
	
	//Confirm
	public void ADD_Comfirm()
	{
		// Commits the pending points into the unit's permanent bonuses, clears them, saves the
		// unit and redraws. Clearing before Rebuild hides the option panel and keeps the points
		// from being counted twice.
		_SetUnit_Data.VITAL_ADD += temp_ADDVITAL;
		_SetUnit_Data.ATK_ADD += temp_ADDATK;
		_SetUnit_Data.DEF_ADD += temp_ADDDEF;

		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;

		CharactorUI.Save_Unit(_SetUnit_Data);
		Rebuild();
		
		// While the party screen is active, it is rebuilt so it reflects the new stats.
		if(PlayerData.instance.partyActMode == true)
		{
			PartyAct partyact = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
			partyact.Rebuild();
		}
	}
	//Cancel
	public void ADD_Cancel()
	{
		// Refunds the pending points to addPoint and saves. With 2 vitality and 1 attack pending,
		// addPoint grows by 3. Nothing is written to the *_ADD fields.
		_SetUnit_Data.addPoint += (int)(temp_ADDVITAL + temp_ADDATK + temp_ADDDEF);		
		CharactorUI.Save_Unit(_SetUnit_Data);
		
		//UpgradeCancel
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;

		Rebuild();
		
		if(PlayerData.instance.partyActMode == true)
		{
			PartyAct partyact = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
			partyact.Rebuild();
		}
	}
	
	/// <summary>
	/// Maps a rarity to its star-tag sprite name, from 1 for Common up to 6 for Legendary. Any
	/// other value gives an empty string.
	/// </summary>
	public string RarityChange(Rarity _rarity)
	{
		if(_rarity == Rarity.Common)
		{
			return ("1_star_tag");
		}
		else if(_rarity == Rarity.Veteran)
		{
			return ("2_star_tag");
		}
		else if(_rarity == Rarity.Elite)
		{
			return ("3_star_tag");
		}
		else if(_rarity == Rarity.Ace)
		{
			return ("4_star_tag");
		}
		else if(_rarity == Rarity.Hero)
		{
			return ("5_star_tag");
		}
		else if(_rarity == Rarity.Legendary)
		{
			return ("6_star_tag");
		}

		return string.Empty;
	}
	/// <summary>
	/// Maps a unit tag to its tag sprite name. Any value not listed gives an empty string.
	/// </summary>
	public string TagChange(UnitTag _tag)
	{
		if(_tag == UnitTag.Cavalry)
		{
			return ("cavarly_tag");
		}
		else if(_tag == UnitTag.Fighter)
		{
			return ("fighter_tag");
		}
		else if(_tag == UnitTag.Ranged)
		{
			return ("ranged_tag");
		}
		else if(_tag == UnitTag.Support)
		{
			return ("support_tag");
		}
		else if(_tag == UnitTag.Tank)
		{
			return ("tank_tag");
		}
		else if(_tag == UnitTag.Mage)
		{
			return ("mage_tag");
		}
		else if(_tag == UnitTag.Special)
		{
			return ("special_tag");
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Plays the click sound and opens the confirm page for a cash rollback priced at
	/// Rollback_cost. The page's target is set to this panel's transform.
	/// </summary>
	public void OnRollback()
	{
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClick_Sound, false);
        }	

        UstconfirmPage.gameObject.SetActiveRecursively(true);
		UstconfirmPage.Set("title_UnitRollBack", "desc_UnitRollBack", Buytype.CashItem, Rollback_cost, null, null);
		UstconfirmPage._target = transform;
	}
	
	/// <summary>
	/// Handles the confirmed rollback. It closes the confirm page, and if cash covers Rollback_cost
	/// it deducts and saves the cash, clears every permanent and pending bonus, and recomputes
	/// addPoint. Otherwise it shows the not-enough-cash warning.
	/// </summary>
	public void Confirm_Yes()
	{
		UstconfirmPage._target = null;
		UstconfirmPage.gameObject.SetActiveRecursively(false);
		
		UstconfirmPage._target = null;
		
		// Equal cash is enough. With cash equal to the cost, the rollback goes ahead and leaves 0.
		if(PlayerData.instance.cash >= Rollback_cost)
		{
			PlayerData.instance.cash -= Rollback_cost;
			
			CashManager.instance.Rebuild();
			
			// Cash is saved through the network call with the rollback source and amount when
			// network player data is on, and locally otherwise.
			if(GameMain.instance.bNetworkPlayerData == true)
			{
				PlayerData.instance.Save_Cash_NET(ERubySource.RS_ROLLBACKSTATS_MINUS, Rollback_cost);
			}
			else
			{
				PlayerData.instance.Cash_Save();
			}
			
			
			// Pending points are cleared along with the permanent bonuses, so a rollback discards
			// unconfirmed spending as well.
			_SetUnit_Data.VITAL_ADD = 0;
			_SetUnit_Data.ATK_ADD = 0;
			_SetUnit_Data.DEF_ADD = 0;
			temp_ADDVITAL = 0;
			temp_ADDATK = 0;
			temp_ADDDEF = 0;
			
			// Points are restored to level minus 1, plus 5 per rarity value. Level 20 with rarity
			// value 2 gives 19 + 10 = 29 points.
			_SetUnit_Data.addPoint = _SetUnit_Data.lev - 1;
			_SetUnit_Data.addPoint += (int)_SetUnit_Data.rarity * 5;
			
			Rebuild();

			CharactorUI.Save_Unit(_SetUnit_Data);
		
			if(PlayerData.instance.partyActMode == true)
			{
				PartyAct partyact = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
				partyact.Rebuild();
			}
		}
		else
		{
			// Nothing on the unit changes when cash is short.
			warningPage.gameObject.SetActiveRecursively(true);
			warningPage.Set("waring_lesscash_title_UnitRollBack", "waring_lesscash_desc_UnitRollBack", true);
		}
	}
	
	/// <summary>
	/// Closes the confirm page without changes and clears its target.
	/// </summary>
	public void Confirm_No()
	{
		UstconfirmPage._target = null;
		UstconfirmPage.gameObject.SetActiveRecursively(false);
		UstconfirmPage._target = null;
	}
	
	/// <summary>
	/// Plays the click sound and opens the character information page.
	/// </summary>
	public void OnCharInfo()
	{
        if (SoundManager.instance != null)
        {
            SoundManager.instance.PlaySEAudioProcess(OpenUnitInfoClick_Sound, false);
        }	

        charinfoPage.gameObject.SetActiveRecursively(true);
		charinfoPage.OnOpen();
	}
	
	/// <summary>
	/// Closes the panel. Pending points are first added to the unit's permanent bonuses, so closing
	/// commits them the same way ADD_Comfirm does.
	/// </summary>
	public void OnClose()
	{
		_SetUnit_Data.VITAL_ADD += temp_ADDVITAL;
		_SetUnit_Data.ATK_ADD += temp_ADDATK;
		_SetUnit_Data.DEF_ADD += temp_ADDDEF;
	
		// The unit, the party screen and the item inventory are saved or rebuilt only for own
		// units. For enemies the added values stay on the in-memory data.
		if(!isEnemy)
		{
			CharactorUI.Save_Unit(_SetUnit_Data);
			
			if(PlayerData.instance.partyActMode == true)
			{
				PartyAct partyact = Singleton<SceneManager>.Instance.GetScene<SceneKnight>().GetUI().GetComponent<PartyAct>();
				partyact.Rebuild();
			}
			
			Unit_invenMan.Save();
		}
		
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;
		
		PlayerData.instance.Unitinfomode = false;
		
		// The manager references are dropped after saving, because Unit_invenMan.Save runs above
		// while the inventory is still set.
		Unit_invenMan.inventory = null;
		Unit_SkillinvenMan.inventory = null;
		Unit_ObjMan.OnClose();
		
		gameObject.SetActiveRecursively(false);


		// If tutorial progress is at the class-change step, the tutorial is advanced. TutorialDB
		// is looked up by object name the first time it is needed.
		if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_90] == (int)StoryTutorial_90.Step16_CLASS_CHANGE)
		{
			if (PlayerData.instance.tutorialDB == null)
			{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}

			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, (int)StoryTutorial_90.Step16_CLASS_CHANGE);
			TutorialManager.instance.OnOk();
		}
	}

    /// <summary>
    /// Opens the power-skill upgrade panel for the current unit. If the tutorial sits at the
    /// power-skill level step, that step is advanced first.
    /// </summary>
    public void PowerSkillUpgrade()
    {
        if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_90] == (int)StoryTutorial_90.Step12_POWERSKILL_LVINFO)
        {
            if (PlayerData.instance.tutorialDB == null)
            {
                PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
            }

            TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, (int)StoryTutorial_90.Step12_POWERSKILL_LVINFO);
            TutorialManager.instance.OnOk();
        }

        // The unit must be assigned before the panel is activated, so the panel has its data when
        // it turns on.
        m_kPSkillUpgrade.Character = _SetUnit_Data;
        m_kPSkillUpgrade.gameObject.SetActive(true);
    }
	
	/// <summary>
	/// Opens the equipment panel for the current unit. It returns early if the "UnitTable" child
	/// has no EquipTable, and advances the tutorial when progress is at its welcome step.
	/// </summary>
	public void OnEquip()
	{
		EquipTable itemEquipTable = m_kItemEquip.transform.Find("UnitTable").GetComponent<EquipTable>();
		
		if(itemEquipTable == null)
			return;
		
		if (PlayerData.instance.tutorial_doneIdx[(int)TutorialType.Event_90] == (int)StoryTutorial_90.Step3_WELCOME_TO_REALM_OF_GODS)
		{
			if (PlayerData.instance.tutorialDB == null)
			{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}

			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_90, (int)StoryTutorial_90.Step3_WELCOME_TO_REALM_OF_GODS);
			TutorialManager.instance.OnOk();
		}

		// The unit is assigned before m_kItemEquip is activated.
		itemEquipTable.Character = _SetUnit_Data;
		m_kItemEquip.SetActive(true);
	}
	
	/// <summary>
	/// Close or back requests go through OnClose, so pending points are committed and own units are
	/// saved on this path too.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnClose();
	}

    /// <summary>
    /// Returns this panel's own GameObject.
    /// </summary>
    public GameObject GetGameobject()
    {
        return gameObject;
    }
}
