/*
 * Holds inspector-edited unit pack and search tables on a MonoBehaviour and answers lookups by id.
 * Each list getter walks its list in order, skips null entries and returns the first match, so a
 * duplicate id later in the list is never reached; a miss yields null, a None value or 0. The stat
 * getters do not read the lists at all: they cast the UnitID to EUnitID and pass it to the static
 * Stat_Default tables, which pick a value by id range.
 */
using UnityEngine;

using System.Collections.Generic;


[System.Serializable]
public class UnitPackDB : MonoBehaviour
{
	public List<UnitPack> 	listUnitPackDB = new List<UnitPack>();
	public List<SearchData> listPackDB = new List<SearchData>();
		
	/// <summary>
	/// One entry per SearchID with six rate values, one per rarity tier named in the fields;
	/// GetSearch returns the first entry whose searchID matches.
	/// </summary>
	[System.Serializable]
	public class SearchData{
		public SearchID searchID;
		
		public float    CommonRate;
		public float    VeteranRate;
		public float    EliteRate;
		public float    AceRate;
		public float    HeroRate;
		public float    LegendaryRate;
		
		public SearchData(SearchID _searchID){
			searchID = _searchID;
		}
	}

	/// <summary>
	/// Per-unit catalog row; fields the constructor does not set keep their initializers, so a new
	/// pack starts with NoWay and gameGold.
	/// </summary>
	[System.Serializable]
	public class UnitPack{
		public Rarity 	rarity;
		public UnitID 	unitID = UnitID.None;

		public float    price;
		public HowToPickUp 	howtopick = HowToPickUp.NoWay;
		public Buytype 		buytype = Buytype.gameGold;

		public UnitTag 		tag;
		public UnitGender 	gender; // 성별은 보이스 체크루틴에서 활용함
		
		/// <summary>
		/// The stat getters below never read these five fields; they return the range-table
		/// defaults instead.
		/// </summary>
		public float 	Vital;  
		public float 	ATK;
		public float 	DEF;
		public float 	ATKSPEED;
		public float 	MoveSPEED;
		
		public UnitPack(UnitID _unitID){
			
			unitID = _unitID;
		}
	}

	/////////////////////

	public SearchData GetSearch(SearchID _searchID){
		foreach(SearchData search in listPackDB){
			if(search != null && search.searchID == _searchID){
				return search;
			}
		}
		// Also reached when listPackDB is empty.
		return null;
	}
	// 유닛팩 데이타 찾기
	public UnitPack GetUnitPack(UnitID _unitID){
		// Linear scan; if an id appears twice, the first pack with it wins.
		foreach(UnitPack pack in listUnitPackDB){
			if(pack != null && pack.unitID == _unitID){
				return pack;
			}
		}
		return null;
	}


	/// <summary>
	/// Falls back to UnitTag.None when no pack matches, so callers cannot tell a missing pack from
	/// one tagged None.
	/// </summary>
	public UnitTag 		GetUnitTag(UnitID _unitID){
		foreach(UnitPack pack in listUnitPackDB){
			if(pack != null && pack.unitID == _unitID){
				return pack.tag;
			}
		}return UnitTag.None;
	}
	/// <summary>
	/// Buytype.None means no pack has the id.
	/// </summary>
	public Buytype 		GetUnitBuyType(UnitID _unitID){
		foreach(UnitPack pack in listUnitPackDB){
			if(pack != null && pack.unitID == _unitID){
				return pack.buytype;
			}
		}return Buytype.None;
	}
	/// <summary>
	/// Returns 0 for an unknown id, the same value a pack with a zero price gives.
	/// </summary>
	public float GetUnitBuyPrice(UnitID _unitID){
		foreach(UnitPack pack in listUnitPackDB){
			if(pack != null && pack.unitID == _unitID){
				return pack.price;
			}
		}return 0;
	}
		
	public UnitGender 	GetUnitGender(UnitID _unitID){
		foreach(UnitPack pack in listUnitPackDB){
			if(pack != null && pack.unitID == _unitID){
				return pack.gender;
			}
		}return UnitGender.None;
	}
	
	/// <summary>
	/// An enum-to-enum cast keeps the underlying number, so the ranges in the tables below apply to
	/// UnitID's numeric value.
	/// </summary>
	public float GetUnitVital(UnitID _unitID){
		return	Stat_Default_VitalPoint((EUnitID)_unitID);
	}
	public float GetUnitATK(UnitID _unitID){
		return Stat_Default_ATKPoint((EUnitID)_unitID);
	}
	public float GetUnitDEF(UnitID _unitID){
		return Stat_Default_DEFPoint((EUnitID)_unitID);
	}
	public  float 		GetUnitATKSPEED(UnitID _unitID){
		return Stat_Default_ATKSPEED((EUnitID)_unitID);
	}	
	public float GetUnitMOVESPEED(UnitID _unitID){
		return Stat_Default_MOVESPEED((EUnitID)_unitID);
	}

	//////////////////////////////////////////////////////
	
	public static int Stat_Default_VitalPoint(EUnitID UnitID)
	{
		// Stays 0 for ids at or below 0, because neither range test passes.
		int nValue = 0;
		
		// Ids 1 up through 1000 land here; every branch, including the final else, gives 10, so id
		// 95 and id 500 both get 10.
		if(UnitID > (EUnitID)0)
		{
			if(UnitID < (EUnitID)10)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)20)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)30)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)40)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)50)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)60)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)70)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)80)
			{
				nValue = (int)( 10 );
			}
			else if(UnitID < (EUnitID)90)
			{
				nValue = (int)( 10 );
			}
			else
			{
				nValue = (int)( 10 );
			}
		}
		// Above 1000 this block runs after the first one and overwrites nValue; every branch gives
		// 10 here too, so id 1005 and id 2000 return 10.
		if(UnitID > (EUnitID)1000)
		{
			if(UnitID < (EUnitID)1010)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1020)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1030)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1040)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1050)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1060)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1070)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1080)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1090)
			{
				nValue = (int)( 10 );
			} 
			else 
			{
				nValue = (int)( 10 );
			} 
		}
		
		// Net result: 0 for ids at or below 0, 10 for any id above 0.
		return nValue;
	}
	
	/// <summary>
	/// Same layout and values as Stat_Default_VitalPoint: 0 for ids at or below 0, 10 above.
	/// </summary>
	public static int Stat_Default_ATKPoint(EUnitID UnitID)
	{
		int nValue = 0;
		
		if(UnitID > (EUnitID)0)
		{
			if(UnitID < (EUnitID)10)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)20)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)30)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)40)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)50)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)60)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)70)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)80)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)90)
			{
				nValue = (int)( 10 );
			} 
			else
			{
				nValue = (int)( 10 );
			}
		}
		if(UnitID > (EUnitID)1000)
		{
			if(UnitID < (EUnitID)1010)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1020)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1030)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1040)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1050)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1060)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1070)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1080)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1090)
			{
				nValue = (int)( 10 );
			} 
			else 
			{
				nValue = (int)( 10 );
			}
		}
		
		return nValue;
	}
	
	/// <summary>
	/// Same layout again: 10 for any id above 0, otherwise 0.
	/// </summary>
	public static int Stat_Default_DEFPoint(EUnitID UnitID)
	{
		int nValue = 0;
		
		if(UnitID > (EUnitID)0)
		{
			if(UnitID < (EUnitID)10)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)20)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)30)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)40)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)50)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)60)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)70)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)80)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)90)
			{
				nValue = (int)( 10 );
			} 
			else
			{
				nValue = (int)( 10 );
			}
		}
		if(UnitID > (EUnitID)1000)
		{
			if(UnitID < (EUnitID)1010)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1020)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1030)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1040)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1050)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1060)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1070)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1080)
			{
				nValue = (int)( 10 );
			} 
			else if(UnitID < (EUnitID)1090)
			{
				nValue = (int)( 10 );
			} 
			else 
			{
				nValue = (int)( 10 );
			}
		}
		
		return nValue;
	}
	
	/// <summary>
	/// Unlike the vital, attack and defense tables, neither block here has a final else, so ids 90
	/// through 1000 and ids from 1090 up fall through with 0.
	/// </summary>
	public static int Stat_Default_ATKSPEED(EUnitID UnitID)
	{
		int nValue = 0;
		
		if(UnitID > (EUnitID)0)
		{
			// Ids 1 to 89 get 1 through one of these nine ranges.
			if(UnitID < (EUnitID)10)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)20)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)30)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)40)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)50)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)60)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)70)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)80)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)90)
			{
				nValue = 1;
			} 
		}
		// Ids 1001 to 1089 get 1; id 1000 matches no branch in either block and returns 0.
		if(UnitID > (EUnitID)1000)
		{
			if(UnitID < (EUnitID)1010)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1020)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1030)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1040)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1050)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1060)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1070)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1080)
			{
				nValue = 1;
			} 
			else if(UnitID < (EUnitID)1090)
			{
				nValue = 1;
			} 
		}
		
		// Example: id 45 returns 1, id 90 returns 0, id 1050 returns 1, id 1095 returns 0.
		return nValue;
	}
	
	/// <summary>
	/// Same ranges as Stat_Default_ATKSPEED with 4 in place of 1: ids 1 to 89 and 1001 to 1089 give
	/// 4, everything else 0.
	/// </summary>
	public static int Stat_Default_MOVESPEED(EUnitID UnitID)
	{	
		int nValue = 0;
		
		if(UnitID > (EUnitID)0)
		{
			if(UnitID < (EUnitID)10)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)20)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)30)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)40)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)50)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)60)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)70)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)80)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)90)
			{
				nValue = 4;
			} 
		}
		// Example: id 1002 gives 4, while id 1090 skips every branch and keeps 0.
		if(UnitID > (EUnitID)1000)
		{
			if(UnitID < (EUnitID)1010)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1020)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1030)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1040)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1050)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1060)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1070)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1080)
			{
				nValue = 4;
			} 
			else if(UnitID < (EUnitID)1090)
			{
				nValue = 4;
			} 
		}
		
		return nValue;
	}



}
