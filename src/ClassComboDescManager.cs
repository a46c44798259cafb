/*
 * Holds up to four combo display slots for one team. Set_Combo fills the first empty slot, Rebuild
 * refreshes every slot's display, Apply triggers each slot's buffs and ReSet empties all slots for
 * the next use.
 */
using UnityEngine;
using System.Collections.Generic; 

public class ClassComboData
{
	public ClassComboID comboID;
	public ETeamType teamtype;
	public List<BaseUnit> listClassUnits = new List<BaseUnit>();

	public ClassComboData(ClassComboID _comboID, ETeamType _teamtype , List<BaseUnit> _listClassUnits)
	{
		comboID = _comboID;
		teamtype= _teamtype;
		listClassUnits = _listClassUnits;
	}
}

public class ClassComboDescManager : MonoBehaviour
{
	public List<ClassComboDescUI> ListClassComboDescUI = new  List<ClassComboDescUI>();

	/// <summary>
	/// Slots fill in order from 0 to 3, and a fifth combo before ReSet is logged and dropped. The
	/// list needs at least four entries or indexing throws.
	/// </summary>
	public void Set_Combo(ClassComboData _classComboData)
	{
		if( ListClassComboDescUI[0].classComboData == null)
		{
			ListClassComboDescUI[0].classComboData = _classComboData;
		}
		else if( ListClassComboDescUI[1].classComboData == null)
		{
			ListClassComboDescUI[1].classComboData = _classComboData;
		}
		else if( ListClassComboDescUI[2].classComboData == null)
		{
			ListClassComboDescUI[2].classComboData = _classComboData;
		}
		else if( ListClassComboDescUI[3].classComboData == null)
		{
			ListClassComboDescUI[3].classComboData = _classComboData;
		}
		else
		{
			Debug.Log("Over Combo!!");
		}
	}

	public void Rebuild()
	{
		ListClassComboDescUI[0].Rebuild();
		ListClassComboDescUI[1].Rebuild();
		ListClassComboDescUI[2].Rebuild();
		ListClassComboDescUI[3].Rebuild();
	}

	public void Apply()
	{
		ListClassComboDescUI[0].ApplyBuff();
		ListClassComboDescUI[1].ApplyBuff();
		ListClassComboDescUI[2].ApplyBuff();
		ListClassComboDescUI[3].ApplyBuff();
	}

	public void ReSet()
	{
		// Clearing the data lets Set_Combo reuse the slots; the displays stay as they are until
		// the next Rebuild.
		ListClassComboDescUI[0].classComboData = null;
		ListClassComboDescUI[1].classComboData = null;
		ListClassComboDescUI[2].classComboData = null;
		ListClassComboDescUI[3].classComboData = null;
	}
}
