/*
 * Works out which class combos a unit ID belongs to and shows them in a fixed row of icon slots.
 * Set runs eight membership checks in a fixed order. Each check appends its combo to
 * ClassComboIDList when the ID is in its hard-coded set. Set then copies the list into the slots
 * by position and rebuilds every slot. Set never clears anything, so ReSet has to run between two
 * units.
 */
using UnityEngine;
using System.Collections.Generic;

public class CanClassComboUIManager : MonoBehaviour
{
	public EUnitID	UnitID = EUnitID.C_NONE;
	/// <summary>
	/// The Check_ methods fill this list in call order, and an ID in several sets gets several
	/// entries. For example, C_HASTATI matches SwordFormation, SupportingFire and Testudo, giving
	/// three entries in that order.
	/// </summary>
	public List<ClassComboID> ClassComboIDList = new List<ClassComboID>();
	/// <summary>
	/// Slots are filled by position. List entries beyond the number of slots are not shown.
	/// </summary>
	public List<CanClassComboUI> ClassComboUIList = new List<CanClassComboUI>();
	
	
	public void ReSet()
	{
		// Slots are set to None here but not rebuilt, so their icons stay visible until the next
		// Rebuild or Set.
		UnitID = EUnitID.C_NONE;
		ClassComboIDList.Clear();
		foreach(CanClassComboUI ComboUI in ClassComboUIList)
		{
			ComboUI.Set(ClassComboID.None);
		}
	}
	
	public void Set(EUnitID _UnitID)
	{
		UnitID = _UnitID;
		// The order of these calls decides which slot each combo lands in, so reordering them
		// moves the icons.
		Check_Swordformation(UnitID);
		Check_SupportingFire(UnitID);
		Check_CavalyCharge(UnitID);
		Check_Pentagram(UnitID);
		Check_DoublePost(UnitID);
		Check_Testudo(UnitID);
		Check_Phalanx(UnitID);
		Check_VorpalBlade(UnitID);
		
		// Only the first min(list count, slot count) slots are written. Without ReSet the list
		// keeps growing: if unit A yields two combos and unit B yields one, B's Set produces three
		// entries and B's combo appears in the third slot.
		for(int i=0;i<ClassComboIDList.Count;i++)
		{
			if( i < ClassComboUIList.Count )
			{
				ClassComboUIList[i].Set( ClassComboIDList[i] );
			}
		}
		// Every slot is refreshed, including slots this call did not write.
		Rebuild();
	}
	
	public void Rebuild()
	{
		foreach(CanClassComboUI ComboUI in ClassComboUIList)
		{
			ComboUI.Rebuild();
		}
	}
	
	/// <summary>
	/// Matches M_SWORDSMAN, the listed C_ and P_ IDs, C_Bandit_SWORDSMAN and the listed C_Rebel_
	/// IDs. The HASTATI and PIRATESWORDSMAN entries also appear in other checks, so those units get
	/// more than one combo.
	/// </summary>
	private void Check_Swordformation(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_SWORDSMAN ||
			_UnitID == EUnitID.C_SWORDSMAN || 		_UnitID == EUnitID.C_DESTROYER 		|| _UnitID == EUnitID.C_DEMOLISHER		|| _UnitID == EUnitID.P_DEMOLISHER	|| 	
			_UnitID == EUnitID.C_BERSERKER 	|| _UnitID == EUnitID.P_BERSERKER 		|| 		 _UnitID == EUnitID.C_WARRIOR || 	
			_UnitID == EUnitID.C_SWORDMASTER 		|| _UnitID == EUnitID.P_SWORDMASTER 	|| 		_UnitID == EUnitID.C_SWORDDANCER 		|| _UnitID == EUnitID.P_SWORDDANCER	|| 	 _UnitID == EUnitID.C_HASTATI 	|| _UnitID == EUnitID.P_HASTATI	||
			_UnitID == EUnitID.C_PIRATESWORDSMAN 	|| _UnitID == EUnitID.P_PIRATESWORDSMAN 	||  _UnitID == EUnitID.C_Bandit_SWORDSMAN ||
			_UnitID == EUnitID.C_Rebel_SWORDSMAN 		||
			_UnitID == EUnitID.C_Rebel_DESTROYER 		||
			_UnitID == EUnitID.C_Rebel_DEMOLISHER 		||
			_UnitID == EUnitID.C_Rebel_BERSERKER 		||
			_UnitID == EUnitID.C_Rebel_WARRIOR 		||
			_UnitID == EUnitID.C_Rebel_SWORDMASTER 		||
			_UnitID == EUnitID.C_Rebel_SWORDDANCER 		||
			_UnitID == EUnitID.C_Rebel_HASTATI 		||
			_UnitID == EUnitID.C_Rebel_PIRATESWORDSMAN 		
			)
		{
			ClassComboIDList.Add(ClassComboID.SwordFormation);
		}
	}
	
	/// <summary>
	/// Matches M_ARCHER, the listed C_ and P_ IDs, and the C_Rebel_ IDs. Several C_ IDs here, such
	/// as C_ARCSHOOTER and C_JAVELINTHROWER, have no P_ entry. The HASTATI IDs also match
	/// SwordFormation and Testudo.
	/// </summary>
	private void Check_SupportingFire(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_ARCHER||
			_UnitID == EUnitID.C_ARCHER			|| 	_UnitID == EUnitID.C_DRILLSHOOTER 	||	_UnitID == EUnitID.C_AUGERSHOOTER		|| _UnitID == EUnitID.P_AUGERSHOOTER 	||
			_UnitID == EUnitID.C_INTERCEPTOR 		||	_UnitID == EUnitID.P_INTERCEPTOR 	||	_UnitID == EUnitID.C_ARCSHOOTER		||
			_UnitID == EUnitID.C_HAWKEYE 			|| 	_UnitID == EUnitID.P_HAWKEYE 	||		_UnitID == EUnitID.C_STINGER 			|| _UnitID == EUnitID.P_STINGER 	||
			_UnitID == EUnitID.C_JAVELINTHROWER 	|| 	_UnitID == EUnitID.C_SWEEPER 	||		_UnitID == EUnitID.P_SWEEPER 			|| 	_UnitID == EUnitID.C_HASTATI 		|| _UnitID == EUnitID.P_HASTATI ||
			_UnitID == EUnitID.C_Rebel_ARCHER 		||
			_UnitID == EUnitID.C_Rebel_DRILLSHOOTER 		||
			_UnitID == EUnitID.C_Rebel_AUGERSHOOTER 		||
			_UnitID == EUnitID.C_Rebel_INTERCEPTOR 		||
			_UnitID == EUnitID.C_Rebel_ARCSHOOTER 		||
			_UnitID == EUnitID.C_Rebel_HAWKEYE 		||
			_UnitID == EUnitID.C_Rebel_STINGER 		||
			_UnitID == EUnitID.C_Rebel_JAVELINTHROWER 		||
			_UnitID == EUnitID.C_Rebel_SWEEPER 		||
			_UnitID == EUnitID.C_Rebel_HASTATI 		
			)
		{
			ClassComboIDList.Add(ClassComboID.SupportingFire);
		}
	}
	
	/// <summary>
	/// Matches M_KNIGHT, the listed C_ and P_ knight-line IDs, and their C_Rebel_ IDs. None of
	/// these IDs appears in any other check, so these units get exactly one combo.
	/// </summary>
	private void Check_CavalyCharge(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_KNIGHT ||
			_UnitID == EUnitID.C_KNIGHT 		|| 	_UnitID == EUnitID.C_LANCER 			|| _UnitID == EUnitID.C_STRIKER 		|| 	_UnitID == EUnitID.P_STRIKER 	||
			_UnitID == EUnitID.C_STEELKNIGHT 	|| 	_UnitID == EUnitID.P_STEELKNIGHT 		|| _UnitID == EUnitID.C_ASSAULTKNIGHT 	|| _UnitID == EUnitID.C_DRAGONKNIGHT 	|| 	_UnitID == EUnitID.P_DRAGONKNIGHT 	||	
			_UnitID == EUnitID.C_BASHER 			|| 	_UnitID == EUnitID.P_BASHER 	||
			_UnitID == EUnitID.C_Rebel_KNIGHT 		|| 	
			_UnitID == EUnitID.C_Rebel_LANCEER 		|| 	
			_UnitID == EUnitID.C_Rebel_STRIKER 		|| 	
			_UnitID == EUnitID.C_Rebel_STEELKNIGHT 		|| 	
			_UnitID == EUnitID.C_Rebel_ASSAULTKNIGHT 		|| 	
			_UnitID == EUnitID.C_Rebel_DRAGONKNIGHT 		|| 	
			_UnitID == EUnitID.C_Rebel_BASHER 		
			)
		{
			ClassComboIDList.Add(ClassComboID.CavalryCharge);
		}
	}
		
	/// <summary>
	/// Besides the mage IDs and their C_Rebel_ IDs, this check includes all seven C_Act_Boss_ IDs,
	/// so the act bosses show Pentagram.
	/// </summary>
	private void Check_Pentagram(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_MAGE ||
			_UnitID == EUnitID.C_MAGE 		|| 	_UnitID == EUnitID.C_FIREMAGE 	|| 	_UnitID == EUnitID.C_FIREMASTER 	|| 	_UnitID == EUnitID.P_FIREMASTER 	||
			_UnitID == EUnitID.C_DOOMCASTER 	|| 	_UnitID == EUnitID.P_DOOMCASTER 	|| 	_UnitID == EUnitID.C_BLACKMAGE 	|| 	_UnitID == EUnitID.C_DEATHBRINGER || 	_UnitID == EUnitID.P_DEATHBRINGER 	||
			_UnitID == EUnitID.C_SILENCER 	|| 	_UnitID == EUnitID.P_SILENCER|| 	
			_UnitID == EUnitID.C_Act_Boss_1 || 	_UnitID == EUnitID.C_Act_Boss_2 || 	_UnitID == EUnitID.C_Act_Boss_3 || 	_UnitID == EUnitID.C_Act_Boss_4 || 
			_UnitID == EUnitID.C_Act_Boss_5 || 	_UnitID == EUnitID.C_Act_Boss_6 || 	_UnitID == EUnitID.C_Act_Boss_7 || 
			_UnitID == EUnitID.C_Rebel_MAGE 		||
			_UnitID == EUnitID.C_Rebel_FIREMAGE 		||
			_UnitID == EUnitID.C_Rebel_FIREMASTER 		||
			_UnitID == EUnitID.C_Rebel_DOOMCASTER 		||
			_UnitID == EUnitID.C_Rebel_BLACKMAGE 		||
			_UnitID == EUnitID.C_Rebel_DEATHBRINGER 		||
			_UnitID == EUnitID.C_Rebel_SILENCER 		
			
			)
		{
			ClassComboIDList.Add(ClassComboID.Pentagram);
		}
	}
	
	/// <summary>
	/// Matches M_GOLIATH, the listed C_ and P_ IDs, the C_Rebel_ IDs and C_Dungeon_Boss_3. That
	/// dungeon boss appears only in this check.
	/// </summary>
	private void Check_DoublePost(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_GOLIATH ||
			_UnitID == EUnitID.C_GOLIATH 		|| 	_UnitID == EUnitID.C_CYCLOPS 	|| _UnitID == EUnitID.C_GIGANTES 	|| 	_UnitID == EUnitID.P_GIGANTES 	||
			_UnitID == EUnitID.C_COLOSSUS 	|| 	_UnitID == EUnitID.P_COLOSSUS|| _UnitID == EUnitID.C_TITIAN 	|| 	_UnitID == EUnitID.C_ATLAS 	||	_UnitID == EUnitID.P_ATLAS 	||
			_UnitID == EUnitID.C_STOMPER 	|| 	_UnitID == EUnitID.P_STOMPER|| 	_UnitID == EUnitID.C_Dungeon_Boss_3	||
			_UnitID == EUnitID.C_Rebel_GOLIATH 		||
			_UnitID == EUnitID.C_Rebel_CYCLOPS 		||
			_UnitID == EUnitID.C_Rebel_GIGANTES 		||
			_UnitID == EUnitID.C_Rebel_COLOSSUS 		||
			_UnitID == EUnitID.C_Rebel_TITIAN 		||
			_UnitID == EUnitID.C_Rebel_ATLAS 		||
			_UnitID == EUnitID.C_Rebel_STOMPER 		
			
			)
		{
			ClassComboIDList.Add(ClassComboID.DoublePost);
		}
	}
	
	/// <summary>
	/// Matches M_DEFENDER, the listed C_ and P_ IDs, the C_Rebel_ IDs and C_Dungeon_Boss_5. The
	/// HASTATI IDs also appear in two earlier checks, and the SPARTAN IDs also match Phalanx.
	/// </summary>
	private void Check_Testudo(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_DEFENDER ||
			_UnitID == EUnitID.C_DEFENDER 		|| 	_UnitID == EUnitID.C_PROTECTOR 		|| 	_UnitID == EUnitID.C_DREADNAUGHT 	|| 	_UnitID == EUnitID.P_DREADNAUGHT 	||
			_UnitID == EUnitID.C_GUARDIAN 		|| 	_UnitID == EUnitID.P_GUARDIAN 		|| 	_UnitID == EUnitID.C_PALADIN 	|| 	_UnitID == EUnitID.C_SMASHER 		|| 	_UnitID == EUnitID.P_SMASHER 		||
			_UnitID == EUnitID.C_SUPPRESSOR 		|| 	_UnitID == EUnitID.P_SUPPRESSOR 	|| 	_UnitID == EUnitID.C_HASTATI 		|| _UnitID == EUnitID.P_HASTATI 	|| 	_UnitID == EUnitID.C_SPARTAN	|| 	_UnitID == EUnitID.P_SPARTAN 	||
			_UnitID == EUnitID.C_Dungeon_Boss_5	||
			_UnitID == EUnitID.C_Rebel_DEFENDER 		||
			_UnitID == EUnitID.C_Rebel_PROTECTOR 		||
			_UnitID == EUnitID.C_Rebel_DREADNOUGHT 		||
			_UnitID == EUnitID.C_Rebel_GUARDIAN 		||
			_UnitID == EUnitID.C_Rebel_PALADIN 		||
			_UnitID == EUnitID.C_Rebel_SMASHER 		||
			_UnitID == EUnitID.C_Rebel_SUPPRESSOR 		||
			_UnitID == EUnitID.C_Rebel_HASTATI 		||
			_UnitID == EUnitID.C_Rebel_SPARTAN 		
			
			)
		{
			ClassComboIDList.Add(ClassComboID.Testudo);
		}
	}
	
	/// <summary>
	/// Matches M_SPEARMAN, the listed C_ and P_ IDs and their C_Rebel_ IDs. SPARTAN is the one
	/// family shared with Testudo, and Testudo adds it first because it runs earlier.
	/// </summary>
	private void Check_Phalanx(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_SPEARMAN ||
			_UnitID == EUnitID.C_SPEARMAN 		|| 	_UnitID == EUnitID.C_LONGSPEARMAN 	|| 	_UnitID == EUnitID.C_EXECUTIONER 	|| _UnitID == EUnitID.P_EXECUTIONER 	||
			_UnitID == EUnitID.C_SPARTAN 		|| _UnitID == EUnitID.P_SPARTAN 		||
			_UnitID == EUnitID.C_Rebel_SPEARMAN 		||
			_UnitID == EUnitID.C_Rebel_LONGSPEARMAN  		||
			_UnitID == EUnitID.C_Rebel_EXECUTIONER  		||
			_UnitID == EUnitID.C_Rebel_SPARTAN 		
			)
		{
			ClassComboIDList.Add(ClassComboID.Phalanx);
		}
	}
	
	/// <summary>
	/// Matches M_ROGUE, the listed C_ and P_ IDs, the C_Rebel_ IDs and C_Dungeon_Boss_4. The
	/// PIRATESWORDSMAN IDs were already matched by SwordFormation, so they end with two entries.
	/// </summary>
	private void Check_VorpalBlade(EUnitID _UnitID)
	{
		if(_UnitID == EUnitID.M_ROGUE ||
			_UnitID == EUnitID.C_ROGUE 		|| 	_UnitID == EUnitID.C_PIRATE 	|| _UnitID == EUnitID.C_PIRATECAPTAIN	|| _UnitID == EUnitID.P_PIRATECAPTAIN	 || 
			_UnitID == EUnitID.C_PIRATESWORDSMAN 	|| _UnitID == EUnitID.P_PIRATESWORDSMAN ||_UnitID == EUnitID.C_SHADOW 	||_UnitID == EUnitID.C_NINJA 	||  _UnitID == EUnitID.P_NINJA 	||
			_UnitID == EUnitID.C_ASSASSIN 		|| 	_UnitID == EUnitID.P_ASSASSIN 	||	_UnitID == EUnitID.C_Dungeon_Boss_4	||
			_UnitID == EUnitID.C_Rebel_ROGUE 		||
			_UnitID == EUnitID.C_Rebel_PIRATE 		||
			_UnitID == EUnitID.C_Rebel_PIRATECAPTAIN 		||
			_UnitID == EUnitID.C_Rebel_PIRATESWORDSMAN 		||
			_UnitID == EUnitID.C_Rebel_SHADOW 		||
			_UnitID == EUnitID.C_Rebel_NINJA 		||
			_UnitID == EUnitID.C_Rebel_ASSASSIN 		
			)
		{
			ClassComboIDList.Add(ClassComboID.VorpalBlade);
		}
	}
}
