/*
 * A scene component holds a list of per-stage records and answers lookups about each stage: render
 * materials, lighting, music, reward ratios, enemy lineups, costs and random essence drops. Most
 * getters scan listStageDB for the first record whose stageID matches and fall back to a fixed
 * default when none does. The hard-mode subclass sends nearly every lookup to
 * PlayerData.instance.stageDB_normal, so its own list is not used for them. It rebuilds enemy
 * units from PlayerData.instance.stageDB_hard with upgraded gear and extra stats, and doubles the
 * normal gold reward. Cost, key cost, tax, stat points and rewards are computed from the StageID
 * value, not read from the records.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unity serializes the public listStageDB field, so the stage records are normally filled in on
/// the component rather than built in code; every lookup below depends on that list being populated
/// before it is called.
/// </summary>
[System.Serializable]
public class StageDB : MonoBehaviour
{
    /// <summary>
    /// Order matters: the lookups return the first non-null entry with a matching stageID, so a
    /// later duplicate entry for the same stage is never read.
    /// </summary>
    public List<StageData> listStageDB = new List<StageData>();

    /// <summary>
    /// Linear scan that skips null slots and returns the whole record for the first match, or null
    /// when the stage has no entry; callers must handle the null.
    /// </summary>
    public virtual StageData GetStageData( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index;

        return null;
    }
	
    /// <summary>
    /// This getter and the material, light and BGM getters below share one pattern: the same
    /// first-match scan, returning one field of the record and null when the stage is missing.
    /// </summary>
    public virtual Material GetStage_BottomObj( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.Bottom_Obj;
        
        return null;
    }

    public virtual Material GetStage_BGObj( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.BGObj;
        
        return null;
    }

    public virtual Material GetStage_iso_view_outside_Obj( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.iso_view_outside;
        
        return null;
    }

    public virtual Material GetStage_bottom_outside_Obj( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.bottom_outside;
        
        return null;
    }


    public virtual GameObject GetStage_LightObj( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.LightObj;
        
        return null;
    }
	
    /// <summary>
    /// A missing stage reads as false, so callers cannot tell "no record" apart from "record with
    /// custom colour off".
    /// </summary>
    public virtual bool GetStage_ColorCustom( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.ColorCustom;
        
        return false;
    }
	
    /// <summary>
    /// Unlike the other getters, the fallback is a real colour: a missing stage yields Color.white
    /// rather than a null-like value.
    /// </summary>
    public virtual Color GetStage_AmbientColor( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.Ambient_Color;
        
        return Color.white;
    }

    /// <summary>
    /// Returned as stored, with no division, unlike the tier, star and level ratios below, which
    /// are scaled by 1/5.
    /// </summary>
    public virtual float GetStage_rewarditem_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.rewarditem_ratio;

        return 0.0f;
    }

    /// <summary>
    /// The stored value is divided by 5 before it is returned, e.g. a stored 2 becomes 0.4; a
    /// missing stage gives 0. The tier2, tier3 and star getters follow the same rule.
    /// </summary>
    public virtual float GetStage_reward_tier1_item_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_tier1_item_ratio / 5.0f;

        return 0.0f;
    }

    public virtual float GetStage_reward_tier2_item_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_tier2_item_ratio / 5.0f;

        return 0.0f;
    }

    public virtual float GetStage_reward_tier3_item_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_tier3_item_ratio / 5.0f;

        return 0.0f;
    }

	/// <summary>
	/// Same first-match scan and 1/5 scaling as the tier ratios, applied to the star1 field.
	/// </summary>
	public virtual float GetStage_reward_star1_item_ratio( StageID _stageID )
	{
		foreach( var _index in listStageDB )
			if ( _index != null && _index.stageID == _stageID  )
				return _index.reward_star1_item_ratio / 5.0f;
		
		return 0.0f;
	}
	
	public virtual float GetStage_reward_star2_item_ratio( StageID _stageID )
	{
		foreach( var _index in listStageDB )
			if ( _index != null && _index.stageID == _stageID  )
				return _index.reward_star2_item_ratio / 5.0f;
		
		return 0.0f;
	}
	
	public virtual float GetStage_reward_star3_item_ratio( StageID _stageID )
	{
		foreach( var _index in listStageDB )
			if ( _index != null && _index.stageID == _stageID  )
				return _index.reward_star3_item_ratio / 5.0f;
		
		return 0.0f;
	}


    /// <summary>
    /// Returned unscaled, like rewarditem_ratio, while the five level-specific treasure-map ratios
    /// below are each divided by 5.
    /// </summary>
    public virtual float GetStage_reward_treasuremap_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_treasuremap_ratio;

        return 0.0f;
    }

    /// <summary>
    /// A stored 1.5 comes back as 0.3; a missing stage gives 0.0.
    /// </summary>
    public virtual float GetStage_reward_lev1_treasuremap_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_lev1_treasuremap_ratio / 5.0f;

        return 0.0f;
    }

    public virtual float GetStage_reward_lev2_treasuremap_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_lev2_treasuremap_ratio / 5.0f;

        return 0.0f;
    }

    public virtual float GetStage_reward_lev3_treasuremap_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_lev3_treasuremap_ratio / 5.0f;

        return 0.0f;
    }

    public virtual float GetStage_reward_lev4_treasuremap_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_lev4_treasuremap_ratio / 5.0f;

        return 0.0f;
    }

    public virtual float GetStage_reward_lev5_treasuremap_ratio( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.reward_lev5_treasuremap_ratio / 5.0f;

        return 0.0f;
    }


    /// <summary>
    /// Builds fresh CharactorUI objects from the stage's enemy template so callers can change the
    /// returned units without touching the stored template. Stats and ADD stats are copied, items
    /// are reset to the base star, and every unit comes out as Veteran. An unknown stage leaves the
    /// source list empty, so the result is an empty list.
    /// </summary>
    public virtual List<CharactorUI> GetStageenemyUnits( StageID _stageID )
    {
        List<CharactorUI> _enemyUnits = new List<CharactorUI>();
        // Stops at the first matching record; the list reference taken here is only read from,
        // never changed.
        foreach( var _index in listStageDB )
            if ( _index.stageID == _stageID  ) {
                _enemyUnits = _index.enemyUnits;
                break;
            }


        List<CharactorUI> _templist = new List<CharactorUI>();
        for (int i = 0; i < _enemyUnits.Count; i++) {
            // Experience is not copied from the template but recomputed as CalcMaxEXP(lev - 1), so
            // a level-5 template gets the value CalcMaxEXP returns for 4.
            CharactorUI charactorUI_new 		= new CharactorUI( _enemyUnits[i].WholeIdx, 
                                                                   _enemyUnits[i].unitID, 
                                                                   _enemyUnits[i].rarity, 
                                                                   _enemyUnits[i].lev, 
                                                                   CharactorUI.CalcMaxEXP(_enemyUnits[i].lev - 1),
                                                                   _enemyUnits[i].isreadyslot, 
                                                                   _enemyUnits[i].idx );
            // Gender is derived from the unit ID rather than copied, and the name goes through
            // Set_Name instead of direct assignment.
            charactorUI_new.gender              = CharactorUI.Find_Gender( charactorUI_new.unitID );
            charactorUI_new.Set_Name( _enemyUnits[i].Name ); 
            
            // Skills are set up before stats, based on what the constructor has already filled in.
            charactorUI_new.Set_Skill();
            
            
            charactorUI_new.Set_Stat( _enemyUnits[i].VITAL, 
                                      _enemyUnits[i].ATK, 
                                      _enemyUnits[i].DEF, 
                                      _enemyUnits[i].diligence, 
                                      _enemyUnits[i].intelligence, 
                                      _enemyUnits[i].physical, 
                                      _enemyUnits[i].courages );
            charactorUI_new.Set_ADDStat( _enemyUnits[i].VITAL_ADD, 
                                         _enemyUnits[i].ATK_ADD, 
                                         _enemyUnits[i].DEF_ADD, 
                                         _enemyUnits[i].Exam_ratio_ADD );
            
            // Cleared first so the copy holds only the template's items, whatever the constructor
            // put in the inventory.
            charactorUI_new.heroinven.item.Clear();
            for (int j = 0; j < _enemyUnits[i].heroinven.item.Count; j++) {
                
                ItemUI hero_ItemUI = new ItemUI( _enemyUnits[i].heroinven.item[j].itemID, _enemyUnits[i].heroinven.item[j].idx );
                ItemStar hero_Star = _enemyUnits[i].heroinven.item[j].star;
                // The star read from the template is overwritten straight away, so every copied
                // item ends up at ItemStar.Base whatever star the template had.
                hero_Star = ItemStar.Base;
                hero_ItemUI.Set_Star( hero_Star );
                charactorUI_new.heroinven.item.Add( hero_ItemUI );
            }

            _templist.Add( charactorUI_new );
        }
        
        
        // Second pass over the finished copies. With all three bonuses fixed at zero, VITAL_ADD,
        // ATK_ADD and DEF_ADD are written back with the values they already had.
        foreach (CharactorUI _charactorUI_new in _templist)
        {
            float _VITAL = _charactorUI_new.VITAL_ADD;
            float _ATK = _charactorUI_new.ATK_ADD;
            float _DEF = _charactorUI_new.DEF_ADD;
            int 		_Exam_note			= 0;
            int 		_Exam_eraser 		= 0;
            int 		_Exam_scissors 		= 0;
            
            _VITAL = _VITAL 	+ _Exam_note;
            _ATK = _ATK 		+ _Exam_eraser;
            _DEF = _DEF 		+ _Exam_scissors;
            
            
            _charactorUI_new.VITAL_ADD = _VITAL;
            _charactorUI_new.ATK_ADD = _ATK;
            _charactorUI_new.DEF_ADD = _DEF;
            
            // Overrides the rarity passed to the constructor, so normal-mode enemies are Veteran
            // no matter what the template says.
            _charactorUI_new.rarity = Rarity.Veteran;
        }
        
        
        return _templist;
    }

    /// <summary>
    /// Returns the level plus a rarity bonus in steps of 5, from 0 for Common to 25 for Legendary;
    /// a rarity not listed adds nothing. Example: level 10 Elite gives 10 + 10 = 20. The unit ID
    /// does not affect the result.
    /// </summary>
    public virtual int Stat_Point( EUnitID UnitID, int level, Rarity rarity )
    {
        int _point = 0;
        _point += level;
        if     ( rarity == Rarity.Common )     _point += 0;
        else if( rarity == Rarity.Veteran )  _point += 5;
        else if( rarity == Rarity.Elite    ) _point += 10;
        else if( rarity == Rarity.Ace      ) _point += 15;
        else if( rarity == Rarity.Hero     ) _point += 20;
        else if( rarity == Rarity.Legendary) _point += 25;
        return _point;
    }

    /// <summary>
    /// Depends on the enum's numeric order: stages at or before Act1_1 cost 0, and later stages
    /// cost 400 plus 200 for each step past Act2_1, so Act2_1 itself costs 400 and the next value
    /// costs 600.
    /// </summary>
    public virtual int Get_cost( StageID _stageID )
    {
        int _num = 0;
        if ( _stageID > StageID.Act1_1 )
            _num = 400 + 200 * ( (int)_stageID - (int)StageID.Act2_1 );
        
        return _num;
    }
    
    /// <summary>
    /// The cost depends only on the act: StageManager maps the stage to its act's first stage, and
    /// that maps to 1 through 7 for Act1 to Act7.
    /// </summary>
    public virtual int Get_keycost( StageID _stageID )
    {
        int _num = 0;
        StageID _minStageID = StageManager.Get_MinStageID_byAct( _stageID );

        // Any first-stage ID not listed here leaves the key cost at 0.
        switch( _minStageID ) {
            case StageID.Act1_1:  _num = 1; break;  
            case StageID.Act2_1:  _num = 2; break;
            case StageID.Act3_1:  _num = 3; break;
            case StageID.Act4_1:  _num = 4; break;
            case StageID.Act5_1:  _num = 5; break;
            case StageID.Act6_1:  _num = 6; break;
            case StageID.Act7_1:  _num = 7; break;
        }
        
        return _num;
    }
    
    
    /// <summary>
    /// A flat 1000 for every stage; the stage ID is ignored.
    /// </summary>
    public virtual int Get_tax( StageID _stageID )
    {
        int _num = 0;
        _num = 1000;
        
        return _num;
    }
    
    /// <summary>
    /// Scales linearly with the enum's numeric value, e.g. a stage whose value is 3 gives 1200. The
    /// hard-mode override doubles this.
    /// </summary>
    public virtual int Get_reward( StageID _stageID )
    {
        int _num = 0;
        
        _num = 400 * (int)_stageID;
        
        return _num;
    }

    /// <summary>
    /// Draws one essence drop using cumulative probability bands. The XP_50 band grows with the
    /// stage value, and each later act unlocks higher bands, each sized as a fraction of an earlier
    /// one. A roll above the total of all bands returns EssenseID.None.
    /// </summary>
    public virtual EssenseID Get_specialItem( StageID _stageID )
    {
        EssenseID _itemID = EssenseID.None;
        
        float rate_50 = 0.4f;
        float rate_100 = 0.0f;
        float rate_200 = 0.0f;
        float rate_300 = 0.0f;
        float rate_400 = 0.0f;
        float rate_500 = 0.0f;
        float rate_1000 = 0.0f;
        
        float plus_rate = 0.003f;
        // The XP_50 chance rises by 0.003 per stage value above 1, e.g. stage value 11 gives 0.4 +
        // 0.03 = 0.43.
        rate_50 += plus_rate * ( (int)_stageID - 1 );

        // Cases build on one another: Act3 adds XP_200 at half of XP_100, Act4 adds XP_300 at two
        // thirds of XP_200, and so on. Acts not listed, such as Act1, keep only the XP_50 band.
        StageID _minStageID = StageManager.Get_MinStageID_byAct( _stageID );
        switch( _minStageID ) {
            case StageID.Act2_1:  rate_100 = rate_50 / 2.0f; break;  
            case StageID.Act3_1:  rate_100 = rate_50 / 2.0f; rate_200 = rate_100 / 2.0f; break;
            case StageID.Act4_1:  rate_100 = rate_50 / 2.0f; rate_200 = rate_100 / 2.0f; rate_300 = rate_200 * 2.0f / 3.0f; break;
            case StageID.Act5_1:  rate_100 = rate_50 / 2.0f; rate_200 = rate_100 / 2.0f; rate_300 = rate_200 * 2.0f / 3.0f; rate_400 = rate_300 * 3.0f / 4.0f; break;
            case StageID.Act6_1:  rate_100 = rate_50 / 2.0f; rate_200 = rate_100 / 2.0f; rate_300 = rate_200 * 2.0f / 3.0f; rate_400 = rate_300 * 3.0f / 4.0f; rate_500 = rate_100 / 5.0f; break;
            case StageID.Act7_1:  rate_100 = rate_50 / 2.0f; rate_200 = rate_100 / 2.0f; rate_300 = rate_200 * 2.0f / 3.0f; rate_400 = rate_300 * 3.0f / 4.0f; rate_500 = rate_100 / 5.0f; rate_1000 = rate_500 / 2.0f; break;
        }  



        // UnityEngine.Random.Range with float arguments can return both ends, 0.0 and 1.0.
        float rand = UnityEngine.Random.Range( 0.0f, 1.0f );

        // Worked example for an Act3 stage with rate_50 0.43: rate_100 is 0.215 and rate_200 is
        // 0.1075. A roll of 0.6 fails 0.43, passes 0.645 and gives XP_100, while any roll above
        // 0.7525 gives None.
        if( rate_50 >= rand )
            _itemID = EssenseID.XP_50;
        else if( rate_50 + rate_100 >= rand  )
            _itemID = EssenseID.XP_100;
        else if( rate_50 + rate_100 + rate_200 >= rand  )
            _itemID = EssenseID.XP_200;
        else if( rate_50 + rate_100 + rate_200 + rate_300 >= rand  )
            _itemID = EssenseID.XP_300;
        else if( rate_50 + rate_100 + rate_200 + rate_300+ rate_400 >= rand  )
            _itemID = EssenseID.XP_400;
        else if( rate_50 + rate_100 + rate_200 + rate_300+ rate_400+ rate_500 >= rand  )
            _itemID = EssenseID.XP_500;
        else if(  rate_50 + rate_100 + rate_200 + rate_300+ rate_400+ rate_500+ rate_1000 >= rand  )
            _itemID = EssenseID.XP_1000;

        
        // Stays None when the roll falls past every band, which always includes 1.0 - sum of the
        // rates.
        return _itemID;
    }
    
    
    /// <summary>
    /// First-match lookup of the stage's music clip, or null when the stage is missing.
    /// </summary>
    public virtual AudioClip GetStageBGM( StageID _stageID )
    {
        foreach( var _index in listStageDB )
            if ( _index != null && _index.stageID == _stageID  )
                return _index.BGM;
        
        return null;
    }
}

/// <summary>
/// Hard-mode view of the stage data. Presentation and drop lookups are delegated to the normal-mode
/// instance on PlayerData, enemy units are rebuilt stronger, and the gold reward is doubled.
/// Methods not overridden here, such as Get_cost, Get_keycost, Get_tax and Stat_Point, keep the
/// base formulas.
/// </summary>
public class StageDB_Hardmode : StageDB
{
    /// <summary>
    /// Rebuilds the units from stageDB_hard as new objects: each item becomes its "h_" variant at
    /// Star5, armour and accessories are added by unit type, 30 extra ADD points are spread over
    /// VITAL, ATK and DEF, and every unit is set to Legendary.
    /// </summary>
    public override List<CharactorUI> GetStageenemyUnits( StageID _stageID )
    {
        List<CharactorUI> _enemyUnits = new List<CharactorUI>();

        // The returned list is copied into a new List, so the loop below never iterates the source
        // collection directly.
        _enemyUnits = new List<CharactorUI>( PlayerData.instance.stageDB_hard.GetStageenemyUnits( _stageID ) );


        List<CharactorUI> _templist = new List<CharactorUI>();
        for (int i = 0; i < _enemyUnits.Count; i++) {
            // Unlike normal mode, experience is copied from the source unit rather than recomputed
            // from the level.
            CharactorUI charactorUI_new 		= new CharactorUI( _enemyUnits[i].WholeIdx, 
                                                                   _enemyUnits[i].unitID, 
                                                                   _enemyUnits[i].rarity, 
                                                                   _enemyUnits[i].lev, 
                                                                   _enemyUnits[i].exp,
                                                                   _enemyUnits[i].isreadyslot, 
                                                                   _enemyUnits[i].idx );
            // Gender and name are assigned directly from the source unit; Set_Name is not used
            // here.
            charactorUI_new.gender              = _enemyUnits[i].gender;
            charactorUI_new.Name 				= _enemyUnits[i].Name;

            charactorUI_new.Set_Skill();


            charactorUI_new.Set_Stat( _enemyUnits[i].VITAL, 
                                      _enemyUnits[i].ATK, 
                                      _enemyUnits[i].DEF, 
                                      _enemyUnits[i].diligence, 
                                      _enemyUnits[i].intelligence, 
                                      _enemyUnits[i].physical, 
                                      _enemyUnits[i].courages );
            charactorUI_new.Set_ADDStat( _enemyUnits[i].VITAL_ADD, 
                                         _enemyUnits[i].ATK_ADD, 
                                         _enemyUnits[i].DEF_ADD, 
                                         _enemyUnits[i].Exam_ratio_ADD );

            // The source items are replaced rather than merged: the copy's inventory is cleared
            // before the converted items are added.
            charactorUI_new.heroinven.item.Clear();
            for (int j = 0; j < _enemyUnits[i].heroinven.item.Count; j++) {
                
                // Maps each item to its hard-mode counterpart by name: the ItemID's enum name gets
                // an "h_" prefix and is parsed back. Enum.Parse throws an ArgumentException if no
                // ItemID of that name exists, which stops the whole rebuild.
                string _item_id_temp = _enemyUnits[i].heroinven.item[j].itemID.ToString();
                _item_id_temp = "h_" + _item_id_temp;
                ItemID id = (ItemID)System.Enum.Parse(typeof(ItemID), _item_id_temp);
                
                ItemUI hero_ItemUI = new ItemUI( id, _enemyUnits[i].heroinven.item[j].idx );
                ItemStar hero_Star = _enemyUnits[i].heroinven.item[j].star;
                // Every converted item is forced to Star5, whatever star the source item had.
                hero_Star = ItemStar.Star5;
                hero_ItemUI.Set_Star( hero_Star );
                charactorUI_new.heroinven.item.Add( hero_ItemUI );
            }


            // Each unit gets exactly one added armour item: steel for the first group of unit IDs,
            // leather for the second group and all act bosses, and cloth for every other ID
            // through the default case.
            switch (charactorUI_new.unitID)
            {
                case EUnitID.C_Rebel_DEMOLISHER:
                case EUnitID.C_Rebel_BERSERKER:
                case EUnitID.C_Rebel_SWORDMASTER:
                case EUnitID.C_Rebel_SWORDDANCER:
                case EUnitID.C_Rebel_AUGERSHOOTER:
                case EUnitID.C_Rebel_INTERCEPTOR:
                case EUnitID.C_Rebel_HAWKEYE:
                case EUnitID.C_Rebel_STINGER:
                case EUnitID.C_Rebel_STRIKER:
                case EUnitID.C_Rebel_STEELKNIGHT:
                case EUnitID.C_Rebel_DRAGONKNIGHT:
                case EUnitID.C_Rebel_BASHER:
                case EUnitID.C_Rebel_GIGANTES:
                case EUnitID.C_Rebel_COLOSSUS:
                case EUnitID.C_Rebel_ATLAS:
                case EUnitID.C_Rebel_STOMPER:
                case EUnitID.C_Rebel_DREADNOUGHT:
                case EUnitID.C_Rebel_GUARDIAN:
                case EUnitID.C_Rebel_SMASHER:
                case EUnitID.C_Rebel_SUPPRESSOR:
                case EUnitID.C_Rebel_EXECUTIONER:
                case EUnitID.C_Rebel_SPARTAN:
                case EUnitID.C_Rebel_SWEEPER:
                case EUnitID.C_Rebel_HASTATI:
                case EUnitID.C_Rebel_PIRATECAPTAIN:
                case EUnitID.C_Rebel_PIRATESWORDSMAN:
                case EUnitID.C_Rebel_NINJA:
                case EUnitID.C_Rebel_ASSASSIN:
                    {
                        // Here the second ItemUI argument is the item's category cast to int,
                        // whereas the converted items above pass the source item's idx.
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_steelarmor, (int)ItemDB.Get_ItemCategory( ItemID.h_steelarmor ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                case EUnitID.C_Rebel_DESTROYER:
                case EUnitID.C_Rebel_WARRIOR:
                case EUnitID.C_Rebel_DRILLSHOOTER:
                case EUnitID.C_Rebel_ARCSHOOTER:
                case EUnitID.C_Rebel_LANCEER:
                case EUnitID.C_Rebel_ASSAULTKNIGHT:
                case EUnitID.C_Rebel_CYCLOPS:
                case EUnitID.C_Rebel_TITIAN:
                case EUnitID.C_Rebel_PROTECTOR:
                case EUnitID.C_Rebel_PALADIN:
                case EUnitID.C_Rebel_LONGSPEARMAN:
                case EUnitID.C_Rebel_JAVELINTHROWER:
                case EUnitID.C_Rebel_PIRATE:
                case EUnitID.C_Rebel_SHADOW:
                case EUnitID.C_Act_Boss_1:
                case EUnitID.C_Act_Boss_2:
                case EUnitID.C_Act_Boss_3:
                case EUnitID.C_Act_Boss_4:
                case EUnitID.C_Act_Boss_5:
                case EUnitID.C_Act_Boss_6:
                case EUnitID.C_Act_Boss_7:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_leatherarmor, (int)ItemDB.Get_ItemCategory( ItemID.h_leatherarmor ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                // Any unit ID not named in either group, including casters, falls through to cloth
                // armour.
                default :
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_clotharmor, (int)ItemDB.Get_ItemCategory( ItemID.h_clotharmor ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
            }
            
            // Adds at most one accessory; units not listed get none. Some IDs appear in both
            // switches, e.g. C_Rebel_GIGANTES gets both steel armour and a big talisman.
            switch (charactorUI_new.unitID)
            {
                case EUnitID.C_Rebel_FIREMASTER:
                case EUnitID.C_Rebel_DOOMCASTER:
                case EUnitID.C_Rebel_DEATHBRINGER:
                case EUnitID.C_Rebel_SILENCER:
                case EUnitID.C_Rebel_FIREELEMENTALIST:
                case EUnitID.C_Rebel_WINDELEMENTALIST:
                case EUnitID.C_Rebel_WATERELEMENTALIST:
                case EUnitID.C_Rebel_EARTHELEMENTALIST:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_pendant, (int)ItemDB.Get_ItemCategory( ItemID.h_pendant ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                    
                case EUnitID.C_Rebel_FIREMAGE:
                case EUnitID.C_Rebel_BLACKMAGE:
                case EUnitID.C_Rebel_COMBATELEMENTALIST:
                case EUnitID.C_Rebel_GUARDIANELEMENTALIST:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_bracelet, (int)ItemDB.Get_ItemCategory( ItemID.h_bracelet ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                case EUnitID.C_Rebel_MAGE:
                case EUnitID.C_Rebel_ELEMENTALIST:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_ring, (int)ItemDB.Get_ItemCategory( ItemID.h_ring ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                case EUnitID.C_Rebel_GIGANTES:
                case EUnitID.C_Rebel_COLOSSUS:
                case EUnitID.C_Rebel_ATLAS:
                case EUnitID.C_Rebel_STOMPER:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_bigtalisman, (int)ItemDB.Get_ItemCategory( ItemID.h_bigtalisman ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                case EUnitID.C_Rebel_CYCLOPS:
                case EUnitID.C_Rebel_TITIAN:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_midiumtalisman, (int)ItemDB.Get_ItemCategory( ItemID.h_midiumtalisman ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
                // GOLIATH is in neither armour group, so it gets cloth armour from the default
                // case plus this small talisman.
                case EUnitID.C_Rebel_GOLIATH:
                    {
                        ItemUI hero_ItemUI = new ItemUI( ItemID.h_smalltalisman, (int)ItemDB.Get_ItemCategory( ItemID.h_smalltalisman ));
                        hero_ItemUI.Set_Star( ItemStar.Star5 );
                        charactorUI_new.heroinven.item.Add( hero_ItemUI );
                    }
                    break;
            }
            
            
            // The unit is added only after both equipment passes, so the difficulty pass below
            // sees the final gear.
            _templist.Add( charactorUI_new );
        }
        
        
        // Total ADD points handed out per unit, split across the three stats in proportion to
        // their current ADD values.
        float Add_Diffcault = 30;
        foreach (CharactorUI _charactorUI_new in _templist)
        {
            float _VITAL = _charactorUI_new.VITAL_ADD;
            float _ATK = _charactorUI_new.ATK_ADD;
            float _DEF = _charactorUI_new.DEF_ADD;
            int _Exam_note = 0;
            int _Exam_eraser = 0;
            int _Exam_scissors = 0;
            
            float SUM = _VITAL + _ATK + _DEF;
            
            float ratio = 0.0f;
            
            
            // Worked example: VITAL 10, ATK 5, DEF 5 gives SUM 20 and ratio 1.5, so the bonuses
            // are 15, 7 and 7. The int casts truncate each share, so the total added can fall
            // below 30.
            if( SUM > 0.0f ) {
                ratio               = Add_Diffcault / SUM;
                _Exam_note          = (int)(ratio * _VITAL);
                _Exam_eraser        = (int)(ratio * _ATK);
                _Exam_scissors      = (int)(ratio * _DEF);
            } else {
                _Exam_note          = (int)(Add_Diffcault / 3.0f);
                _Exam_eraser        = (int)(Add_Diffcault / 3.0f);
                _Exam_scissors      = (int)(Add_Diffcault / 3.0f);
            }
            float _reVITAL = _VITAL + _Exam_note;
            float _reATK = _ATK + _Exam_eraser;
            float _reDEF = _DEF + _Exam_scissors;
            
            // Logs one line per unit with the ratio, the sum actually added and the VITAL before
            // and after.
            Debug.Log( "Add_Diffcault(" + Add_Diffcault + ")(" + ratio + ") == Add_Diffcault_SUM(" + (_Exam_note+_Exam_eraser+_Exam_scissors) + ")\n"
                      + _VITAL + " + " + _Exam_note + " = " + _reVITAL );
            
            _charactorUI_new.VITAL_ADD = _reVITAL;
            _charactorUI_new.ATK_ADD = _reATK;
            _charactorUI_new.DEF_ADD = _reDEF;
            
            // Every hard-mode enemy is marked Legendary, overriding the rarity copied from the
            // source unit.
            _charactorUI_new.rarity = Rarity.Legendary;
        }
        
        
        return _templist;
    }


    /// <summary>
    /// Adds the normal reward to itself scaled by 1.0, so the result is exactly double, e.g. a
    /// stage value of 3 gives 1200 + 1200 = 2400.
    /// </summary>
    public override int Get_reward( StageID _stageID )
    {
        int _num = PlayerData.instance.stageDB_normal.Get_reward( _stageID ) + (int)(PlayerData.instance.stageDB_normal.Get_reward( _stageID ) * 1.0f );
        
        return _num;
    }
    

    /// <summary>
    /// Delegated unchanged, so hard mode uses the same item drop ratio as normal mode for the
    /// stage.
    /// </summary>
    public override float GetStage_rewarditem_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_rewarditem_ratio( _stageID );
    }

    public override float GetStage_reward_treasuremap_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_treasuremap_ratio( _stageID );
    }



    /// <summary>
    /// Hard mode keeps no stage records of its own for lookups: this and the presentation getters
    /// below read from stageDB_normal, so both modes share materials, lights, colours and music.
    /// </summary>
    public override StageData GetStageData( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStageData( _stageID );
    }
	
    public override Material GetStage_BottomObj( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_BottomObj( _stageID );
    }

    public override Material GetStage_BGObj( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_BGObj( _stageID );
    }

    public override Material GetStage_iso_view_outside_Obj( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_iso_view_outside_Obj( _stageID );
    }

    public override Material GetStage_bottom_outside_Obj( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_bottom_outside_Obj( _stageID );
    }


    public override GameObject GetStage_LightObj( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_LightObj( _stageID );
    }
    
    public override bool GetStage_ColorCustom( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_ColorCustom( _stageID );
    }
	
    public override Color GetStage_AmbientColor( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_AmbientColor( _stageID );
    }


    /// <summary>
    /// The ratio returned by the normal-mode instance has already been divided by 5, so it is not
    /// scaled a second time here.
    /// </summary>
    public override float GetStage_reward_tier1_item_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_tier1_item_ratio( _stageID );
    }

    public override float GetStage_reward_tier2_item_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_tier2_item_ratio( _stageID );
    }

    public override float GetStage_reward_tier3_item_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_tier3_item_ratio( _stageID );
    }

	public override float GetStage_reward_star1_item_ratio( StageID _stageID )
	{
		return PlayerData.instance.stageDB_normal.GetStage_reward_star1_item_ratio( _stageID );
	}
	
	public override float GetStage_reward_star2_item_ratio( StageID _stageID )
	{
		return PlayerData.instance.stageDB_normal.GetStage_reward_star2_item_ratio( _stageID );
	}
	
	public override float GetStage_reward_star3_item_ratio( StageID _stageID )
	{
		return PlayerData.instance.stageDB_normal.GetStage_reward_star3_item_ratio( _stageID );
	}

    

    public override float GetStage_reward_lev1_treasuremap_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_lev1_treasuremap_ratio( _stageID );
    }

    public override float GetStage_reward_lev2_treasuremap_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_lev2_treasuremap_ratio( _stageID );
    }

    public override float GetStage_reward_lev3_treasuremap_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_lev3_treasuremap_ratio( _stageID );
    }

    public override float GetStage_reward_lev4_treasuremap_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_lev4_treasuremap_ratio( _stageID );
    }

    public override float GetStage_reward_lev5_treasuremap_ratio( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStage_reward_lev5_treasuremap_ratio( _stageID );
    }

    
    /// <summary>
    /// Essence drops roll exactly as in normal mode, using the normal instance's act-based bands
    /// and its own random draw.
    /// </summary>
    public override EssenseID Get_specialItem( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.Get_specialItem( _stageID );
    }
    
    /// <summary>
    /// Last delegation: hard mode plays the same music as the matching normal stage, and gets null
    /// when normal mode has none.
    /// </summary>
    public override AudioClip GetStageBGM( StageID _stageID )
    {
        return PlayerData.instance.stageDB_normal.GetStageBGM( _stageID );
    }
}
