/*
 * Serialized battle configuration set in the Unity Inspector: two teams of six unit slots, a
 * per-slot loadout of five item IDs with matching ranks plus vitality, attack and defense, a
 * summon, and each team's guardian with its level. It holds data only and has no methods. Field
 * names end in a T{team}S{slot} suffix, so weapItemT2S4 is the weapon of team 2, slot 4.
 */
using UnityEngine;

[System.Serializable]
public class BattleSetup :MonoBehaviour
{
	/// <summary>
	/// Unit choice for each of team 1's six slots; with no initializer each holds EUnitID's zero
	/// value until set.
	/// </summary>
	public EUnitID					Team1_Slot1;
	public EUnitID					Team1_Slot2;
	public EUnitID					Team1_Slot3;
	public EUnitID					Team1_Slot4;
	public EUnitID					Team1_Slot5;
	public EUnitID					Team1_Slot6;
	
	/// <summary>
	/// Team 2's six slots, mirroring team 1.
	/// </summary>
	public EUnitID					Team2_Slot1;
	public EUnitID					Team2_Slot2;
	public EUnitID					Team2_Slot3;
	public EUnitID					Team2_Slot4;
	public EUnitID					Team2_Slot5;
	public EUnitID					Team2_Slot6;

	//	설정을 위해
	public EItemID					weapItemT1S1;
	/// <summary>
	/// Slot 1's equipment covers five kinds: weapon, shield, armor, movement and accessory; these
	/// IDs likewise start at the enum's zero value.
	/// </summary>
	public EItemID					shieldItemT1S1;
	public EItemID					armorItemT1S1;		
	public EItemID					movementItemT1S1;
	public EItemID					accessItemT1S1;
	/// <summary>
	/// Each rank starts at IR_NOTSET and pairs by name with the item ID of the same kind and slot,
	/// e.g. shieldItemRankT1S1 with shieldItemT1S1.
	/// </summary>
	public EItemRank				weapItemRankT1S1 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT1S1 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT1S1 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT1S1 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT1S1 = EItemRank.IR_NOTSET;
	/// <summary>
	/// Base stats are preset to 10 each; every slot of both teams repeats this default.
	/// </summary>
	public float					vitality_T1S1 = 10.0f;
    public float					attack_T1S1 = 10f;
	public float					defense_T1S1 = 10f;
	
	/// <summary>
	/// Team 1 slot 2: the same thirteen-field block as slot 1, with five items, five ranks and
	/// three stats.
	/// </summary>
	public EItemID					weapItemT1S2;
	public EItemID					shieldItemT1S2;
	public EItemID					armorItemT1S2;		
	public EItemID					movementItemT1S2;
	public EItemID					accessItemT1S2;
	public EItemRank				weapItemRankT1S2 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT1S2 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT1S2 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT1S2 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT1S2 = EItemRank.IR_NOTSET;
	public float					vitality_T1S2 = 10.0f;
	public float					attack_T1S2 = 10f;
	public float					defense_T1S2 = 10f;
	
	/// <summary>
	/// Team 1 slot 3, same layout and defaults.
	/// </summary>
	public EItemID					weapItemT1S3;
	public EItemID					shieldItemT1S3;
	public EItemID					armorItemT1S3;		
	public EItemID					movementItemT1S3;
	public EItemID					accessItemT1S3;
	public EItemRank				weapItemRankT1S3 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT1S3 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT1S3 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT1S3 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT1S3 = EItemRank.IR_NOTSET;
	public float					vitality_T1S3 = 10.0f;
	public float					attack_T1S3 = 10f;
	public float					defense_T1S3 = 10f;
	
	/// <summary>
	/// Team 1 slot 4, same layout and defaults.
	/// </summary>
	public EItemID					weapItemT1S4;
	public EItemID					shieldItemT1S4;
	public EItemID					armorItemT1S4;		
	public EItemID					movementItemT1S4;
	public EItemID					accessItemT1S4;
	public EItemRank				weapItemRankT1S4 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT1S4 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT1S4 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT1S4 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT1S4 = EItemRank.IR_NOTSET;
	public float					vitality_T1S4 = 10.0f;
	public float					attack_T1S4 = 10f;
	public float					defense_T1S4 = 10f;
	
	/// <summary>
	/// Team 1 slot 5, same layout and defaults.
	/// </summary>
	public EItemID					weapItemT1S5;
	public EItemID					shieldItemT1S5;
	public EItemID					armorItemT1S5;		
	public EItemID					movementItemT1S5;
	public EItemID					accessItemT1S5;
	public EItemRank				weapItemRankT1S5 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT1S5 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT1S5 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT1S5 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT1S5 = EItemRank.IR_NOTSET;
	public float					vitality_T1S5 = 10.0f;
	public float					attack_T1S5 = 10f;
	public float					defense_T1S5 = 10f;
	
	/// <summary>
	/// Team 1 slot 6, the last of the first team's loadouts.
	/// </summary>
	public EItemID					weapItemT1S6;
	public EItemID					shieldItemT1S6;
	public EItemID					armorItemT1S6;		
	public EItemID					movementItemT1S6;
	public EItemID					accessItemT1S6;
	public EItemRank				weapItemRankT1S6 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT1S6 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT1S6 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT1S6 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT1S6 = EItemRank.IR_NOTSET;
	public float					vitality_T1S6 = 10.0f;
	public float					attack_T1S6 = 10f;
	public float					defense_T1S6 = 10f;
	
	/// <summary>
	/// Team 2 slot 1 begins the second team's loadouts, using the same thirteen-field layout and
	/// defaults as team 1.
	/// </summary>
	public EItemID					weapItemT2S1;
	public EItemID					shieldItemT2S1;
	public EItemID					armorItemT2S1;		
	public EItemID					movementItemT2S1;
	public EItemID					accessItemT2S1;
	public EItemRank				weapItemRankT2S1 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT2S1 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT2S1 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT2S1 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT2S1 = EItemRank.IR_NOTSET;
	public float					vitality_T2S1 = 10.0f;
	public float					attack_T2S1 = 10f;
	public float					defense_T2S1 = 10f;
	
	/// <summary>
	/// Team 2 slot 2, same layout.
	/// </summary>
	public EItemID					weapItemT2S2;
	public EItemID					shieldItemT2S2;
	public EItemID					armorItemT2S2;		
	public EItemID					movementItemT2S2;
	public EItemID					accessItemT2S2;
	public EItemRank				weapItemRankT2S2 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT2S2 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT2S2 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT2S2 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT2S2 = EItemRank.IR_NOTSET;
	public float					vitality_T2S2 = 10.0f;
	public float					attack_T2S2 = 10f;
	public float					defense_T2S2 = 10f;
	
	/// <summary>
	/// Team 2 slot 3, same layout.
	/// </summary>
	public EItemID					weapItemT2S3;
	public EItemID					shieldItemT2S3;
	public EItemID					armorItemT2S3;		
	public EItemID					movementItemT2S3;
	public EItemID					accessItemT2S3;
	public EItemRank				weapItemRankT2S3 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT2S3 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT2S3 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT2S3 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT2S3 = EItemRank.IR_NOTSET;
	public float					vitality_T2S3 = 10.0f;
	public float					attack_T2S3 = 10f;
	public float					defense_T2S3 = 10f;
	
	/// <summary>
	/// Team 2 slot 4, same layout.
	/// </summary>
	public EItemID					weapItemT2S4;
	public EItemID					shieldItemT2S4;
	public EItemID					armorItemT2S4;		
	public EItemID					movementItemT2S4;
	public EItemID					accessItemT2S4;
	public EItemRank				weapItemRankT2S4 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT2S4 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT2S4 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT2S4 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT2S4 = EItemRank.IR_NOTSET;
	public float					vitality_T2S4 = 10.0f;
	public float					attack_T2S4 = 10f;
	public float					defense_T2S4 = 10f;
	
	/// <summary>
	/// Team 2 slot 5, same layout.
	/// </summary>
	public EItemID					weapItemT2S5;
	public EItemID					shieldItemT2S5;
	public EItemID					armorItemT2S5;		
	public EItemID					movementItemT2S5;
	public EItemID					accessItemT2S5;
	public EItemRank				weapItemRankT2S5 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT2S5 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT2S5 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT2S5 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT2S5 = EItemRank.IR_NOTSET;
	public float					vitality_T2S5 = 10.0f;
	public float					attack_T2S5 = 10f;
	public float					defense_T2S5 = 10f;
	
	/// <summary>
	/// Team 2 slot 6, the final loadout block.
	/// </summary>
	public EItemID					weapItemT2S6;
	public EItemID					shieldItemT2S6;
	public EItemID					armorItemT2S6;		
	public EItemID					movementItemT2S6;
	public EItemID					accessItemT2S6;
	public EItemRank				weapItemRankT2S6 = EItemRank.IR_NOTSET;
	public EItemRank				shieldItemRankT2S6 = EItemRank.IR_NOTSET;
	public EItemRank				armorItemRankT2S6 = EItemRank.IR_NOTSET;		
	public EItemRank				movementItemRankT2S6 = EItemRank.IR_NOTSET;
	public EItemRank				accessItemRankT2S6 = EItemRank.IR_NOTSET;
	public float					vitality_T2S6 = 10.0f;
	public float					attack_T2S6 = 10f;
	public float					defense_T2S6 = 10f;
	
	

	
	
	
	/// <summary>
	/// Summon for this battle; if left unset it holds SummonID's zero value.
	/// </summary>
	public 		SummonID			summonID;
	/// <summary>
	/// Team 1's guardian and its level; the level has no initializer, so it starts at 0.
	/// </summary>
	public 		GuardianID 			team1guardian;
	public 		int					team1guardianLev;
	/// <summary>
	/// Team 2's guardian and level, configured the same way.
	/// </summary>
	public    	GuardianID 			team2guardian;
	public    	int					team2guardianLev;
}
