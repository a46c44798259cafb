/*
 * Defines the game's shared numeric vocabulary: unit IDs, states and stats, item and power-skill
 * IDs, rewards, scenes, guardians and path results, plus one struct and one internal interface.
 * Several enums match each other by number rather than by type. EUnitID's player entries equal
 * PlayerUnitID values, and its enemy and boss entries share numbers with EnemyUnitID, so a cast
 * through int between them keeps the unit. ItemID's power-skill block is PSkillStart plus the
 * PowerSkillID value. Many members take implicit values from their position, so inserting,
 * removing or reordering one renumbers everything after it and breaks these matches.
 */
using UnityEngine;

/// <summary>
/// UT_NOTSET is 0, so a default-initialized field of this type reads as not set rather than as a
/// unit or a boss.
/// </summary>
public enum EUnitType 
{
	UT_NOTSET = 0,
	UT_UNIT,
	UT_BOSS,

	
}

/// <summary>
/// US_INVALID is 0 and is the default; the rest count 1 to 13 in listed order, so US_TURN is 6 and
/// US_LANDING is 13, and a state added anywhere but the end shifts every state below it.
/// </summary>
public enum EUnitState
{
	US_INVALID = 0,
	US_IDLE,
	US_MOVE,
	US_BASE_ATTACK,
	US_DEAD,
	US_SKILL,
	US_TURN,			// 캐릭터가 돌때
	US_VICTORY,
	US_FLEE,			//이동
	US_KNOCKBACK,		//넉백!
	US_DASH,
	US_LEAP,
	US_FLYING,
	US_LANDING

}

/// <summary>
/// Values run 0 to 12 in listed order; the two UMAIN_ entries continue the same sequence as 11 and
/// 12 rather than opening a separate range.
/// </summary>
public enum EUnitStatistic
{
	USTAT_NOTSET = 0,
	USTAT_VITATLITY,
	USTAT_DAMAGE,
	USTAT_DEFENSE,
	USTAT_ATTACKSPEED,
	USTAT_MOVESPEED,
	USTAT_BLOCKRATE,
	USTAT_COOLDOWN,
	USTAT_LIFEREGEN,
	USTAT_CRITCHANCE,
	USTAT_HITPOINTS,
	UMAIN_MORETAX,
	UMAIN_MOREKEY,
}

public enum HITEFFECTLOC
{
	HE_NOTSET = 0,
	HE_FEET,
	HE_BODY,
}

/// <summary>
/// One integer space for every unit kind, split into ranges by explicit anchors: C_EMPTY -1 and
/// C_NONE 0, player entries up to PlayerUnit_Max_Count at 140, enemies above EnemyUnit_Min_Count
/// (1000), bosses from 1118, summons from 2000 and STAR_PIG at 10000. A value's range follows from
/// comparing it with these bounds, e.g. 1010 lies between 1000 and EnemyUnit_Max_Count (1099).
/// </summary>
public enum EUnitID
{
    /// <summary>
    /// C_EMPTY at -1 sits below C_NONE, so a default-initialized EUnitID is C_NONE, not C_EMPTY.
    /// </summary>
    C_EMPTY = -1,
    C_NONE,
    #region *****Player only
    
    C_SWORDSMAN,
    C_DESTROYER,
    C_DEMOLISHER,
    C_BERSERKER,
    C_WARRIOR,
    C_SWORDMASTER,

    /// <summary>
    /// Dummy members take numbers just as real ones do: C_DUMMY1 and C_DUMMY2 hold 7 and 8, which
    /// puts C_SWORDDANCER at 9 and C_ARCHER at 10, the same as PlayerUnitID.sworddancer and archer;
    /// deleting a dummy would shift every later player ID down by one.
    /// </summary>
    C_DUMMY1,
    C_DUMMY2,

    C_SWORDDANCER,
    C_ARCHER,
    C_DRILLSHOOTER,
    C_AUGERSHOOTER,
    C_INTERCEPTOR,
    C_ARCSHOOTER,
    C_HAWKEYE,

    C_DUMMY3,
    C_DUMMY4,
    C_DUMMY5,

    C_STINGER,
    C_MAGE,
    C_FIREMAGE,
    C_FIREMASTER,
    C_DOOMCASTER,
    C_BLACKMAGE,
    C_DEATHBRINGER,

    C_DUMMY6,
    C_DUMMY7,
    C_DUMMY8,

    C_SILENCER,
    C_KNIGHT,
    C_LANCER,
    C_STRIKER,
    C_STEELKNIGHT,
    C_ASSAULTKNIGHT,
    C_DRAGONKNIGHT,

    C_DUMMY9,
    C_DUMMY10,
    C_DUMMY11,

    C_BASHER,
    C_DEFENDER,
    C_PROTECTOR,
    C_DREADNAUGHT,
    C_GUARDIAN,
    C_PALADIN,
    C_SMASHER,
    
    C_DUMMY12,
    C_DUMMY13,
    C_DUMMY14,

    C_SUPPRESSOR,
    C_ELEMENTALIST,
    C_COMBATELEMENTALIST,
    C_WINDELEMENTALIST,
    C_FIREELEMENTALIST,
    C_GUARDIANELEMENTALIST,
    C_WATERELEMENTALIST,

    C_DUMMY15,
    C_DUMMY16,
    C_DUMMY17,

    C_EARTHELEMENTALIST,
    C_SPEARMAN,
    C_LONGSPEARMAN,
    C_EXECUTIONER,
    C_SPARTAN,
    C_JAVELINTHROWER,
    C_SWEEPER,
    
    C_DUMMY18,
    C_DUMMY19,
    C_DUMMY20,

    C_HASTATI,
    C_GOLIATH,
    C_CYCLOPS,
    C_GIGANTES,
    C_COLOSSUS,
    C_TITIAN,
    C_ATLAS,
    
    C_DUMMY21,
    C_DUMMY22,
    C_DUMMY23,

    C_STOMPER,
    C_ROGUE,
    C_PIRATE,
    C_PIRATECAPTAIN,
    C_PIRATESWORDSMAN,
    C_SHADOW,
    C_NINJA,

    C_DUMMY24,
    C_DUMMY25,
    C_DUMMY26,

    C_ASSASSIN,
    C_DRUID,
    #endregion
    #region *****Player only for Promotion
    /// <summary>
    /// P_DEMOLISHER is 91, one past C_DRUID at 90, and the block counts up to P_ASSASSIN at 126,
    /// lining up with PlayerUnitID's p_ entries; here P_GIGANTES (119) precedes P_COLOSSUS (120),
    /// and PlayerUnitID pins those two explicitly to the same numbers.
    /// </summary>
    P_DEMOLISHER,
    P_BERSERKER,
    P_SWORDMASTER,    
    
    P_SWORDDANCER,
    P_AUGERSHOOTER,
    P_INTERCEPTOR,
    P_HAWKEYE,

    P_STINGER,
    P_FIREMASTER,
    P_DOOMCASTER,
    P_DEATHBRINGER,

    P_SILENCER,
    P_STRIKER,
    P_STEELKNIGHT,
    P_DRAGONKNIGHT,

    P_BASHER,
    P_DREADNAUGHT,
    P_GUARDIAN,
    P_SMASHER,
    
    P_SUPPRESSOR,
    P_WINDELEMENTALIST,
    P_FIREELEMENTALIST,
    P_WATERELEMENTALIST,
    P_EARTHELEMENTALIST,

    P_EXECUTIONER,
    P_SPARTAN,
    P_SWEEPER,

    P_HASTATI,
    P_GIGANTES,
    P_COLOSSUS,
    P_ATLAS,
    
    P_STOMPER,
    P_PIRATECAPTAIN,
    P_PIRATESWORDSMAN,
    P_NINJA,

    P_ASSASSIN,
    
    /// <summary>
    /// P_DUMMY1 to P_DUMMY3 take 127 to 129, so M_SWORDSMAN lands on 130.
    /// </summary>
    P_DUMMY1,
    P_DUMMY2,
    P_DUMMY3,
    #endregion
    #region *****melee unit category
    M_SWORDSMAN,
    M_ARCHER,
    M_MAGE,
    M_KNIGHT,
    M_DEFENDER,
    M_ELEMENTALIST,
    M_SPEARMAN,
    M_GOLIATH,
    M_ROGUE,
    M_DUMMY1,
    #endregion
    /// <summary>
    /// M_SWORDSMAN at 130 through M_DUMMY1 at 139 puts PlayerUnit_Max_Count at 140, equal to
    /// PlayerUnitID.max, and every player value is below it.
    /// </summary>
    PlayerUnit_Max_Count,

    /// <summary>
    /// The explicit 1000 restarts numbering, so C_Rebel_SWORDSMAN is 1001; rebel entries with a
    /// player counterpart sit 1000 above it, e.g. C_Rebel_ARCHER 1010 against C_ARCHER 10.
    /// </summary>
    EnemyUnit_Min_Count = 1000,

    #region *****TutorialEnemy
    C_Rebel_SWORDSMAN,
    C_Rebel_DESTROYER,
    C_Rebel_DEMOLISHER,
    C_Rebel_BERSERKER,
    C_Rebel_WARRIOR,
    C_Rebel_SWORDMASTER,

    /// <summary>
    /// C_Bandit_SWORDSMAN takes 1007, the number C_DUMMY1 holds plus 1000, matching
    /// EnemyUnitID.banditSwordsman.
    /// </summary>
    C_Bandit_SWORDSMAN,
    C_DUMMY28,

    C_Rebel_SWORDDANCER,
    C_Rebel_ARCHER,
    C_Rebel_DRILLSHOOTER,
    C_Rebel_AUGERSHOOTER,
    C_Rebel_INTERCEPTOR,
    C_Rebel_ARCSHOOTER,
    C_Rebel_HAWKEYE,

    C_DUMMY29,
    C_DUMMY30,
    C_DUMMY31,
    
    C_Rebel_STINGER,
    C_Rebel_MAGE,
    C_Rebel_FIREMAGE,
    C_Rebel_FIREMASTER,
    C_Rebel_DOOMCASTER,
    C_Rebel_BLACKMAGE,
    C_Rebel_DEATHBRINGER,

    C_DUMMY32,
    C_DUMMY33,
    C_DUMMY34,

    C_Rebel_SILENCER,
    C_Rebel_KNIGHT,
    C_Rebel_LANCEER,
    C_Rebel_STRIKER,
    C_Rebel_STEELKNIGHT,
    C_Rebel_ASSAULTKNIGHT,
    C_Rebel_DRAGONKNIGHT,

    C_DUMMY35,
    C_DUMMY36,
    C_DUMMY37,
    
    C_Rebel_BASHER,
    C_Rebel_DEFENDER,
    C_Rebel_PROTECTOR,
    C_Rebel_DREADNOUGHT,
    C_Rebel_GUARDIAN,
    C_Rebel_PALADIN,
    C_Rebel_SMASHER,

    C_DUMMY38,
    C_DUMMY39,
    C_DUMMY40,

    C_Rebel_SUPPRESSOR,
    C_Rebel_ELEMENTALIST,
    C_Rebel_COMBATELEMENTALIST,
    C_Rebel_WINDELEMENTALIST,
    C_Rebel_FIREELEMENTALIST,
    C_Rebel_GUARDIANELEMENTALIST,
    C_Rebel_WATERELEMENTALIST,
    /// <summary>
    /// C_Rebel_HEALER takes 1056, so only C_DUMMY42 and C_DUMMY43 (1057, 1058) follow before
    /// C_Rebel_EARTHELEMENTALIST lands on 1059, as EnemyUnitID.earthelementalist expects.
    /// </summary>
    C_Rebel_HEALER,
    C_DUMMY42,

    C_DUMMY43,

    C_Rebel_EARTHELEMENTALIST,
    C_Rebel_SPEARMAN,
    C_Rebel_LONGSPEARMAN,
    C_Rebel_EXECUTIONER,
    C_Rebel_SPARTAN,
    C_Rebel_JAVELINTHROWER,
    C_Rebel_SWEEPER,

    C_DUMMY44,
    C_DUMMY45,
    C_DUMMY46,

    C_Rebel_HASTATI,
    C_Rebel_GOLIATH,
    C_Rebel_CYCLOPS,
    C_Rebel_GIGANTES,
    C_Rebel_COLOSSUS,
    C_Rebel_TITIAN,
    C_Rebel_ATLAS,

    C_DUMMY47,
    C_DUMMY48,
    C_DUMMY49,

    C_Rebel_STOMPER,
    C_Rebel_ROGUE,

    C_Rebel_PIRATE,
    C_Rebel_PIRATECAPTAIN,
    C_Rebel_PIRATESWORDSMAN,
    C_Rebel_SHADOW,
    C_Rebel_NINJA,

    C_DUMMY50,
    C_DUMMY51,
    C_DUMMY52,

    C_Rebel_ASSASSIN,
    C_Rebel_DRUID,
    C_DUMMY53,
    C_DUMMY54,
    C_DUMMY55,
    C_DUMMY56 = 1093,
    C_DUMMY57,
    C_DUMMY58,
    C_DUMMY59,
    C_DUMMY60,
    C_DUMMY61,

    /// <summary>
    /// After the explicit 1093 the count runs C_DUMMY57 1094 to C_DUMMY61 1098, placing
    /// EnemyUnit_Max_Count at 1099, one below the tutorial range.
    /// </summary>
    EnemyUnit_Max_Count,

    #endregion
    #region *****EnemyUnit
    /// <summary>
    /// The nine tutorial entries take 1100 to 1108, and C_DUMMY62 to C_DUMMY70 fill 1109 to 1117.
    /// </summary>
    C_tutorial_SWORDSMAN = 1100,
    C_tutorial_ARCHER,
    C_tutorial_MAGE,
    C_tutorial_KNIGHT,
    C_tutorial_DEFENDER,
    C_tutorial_HEALER,
    C_tutorial_SPEARMAN,
    C_tutorial_GOLIATH,
    C_tutorial_ROGUE,

    C_DUMMY62,
    C_DUMMY63,
    C_DUMMY64,
    C_DUMMY65,
    C_DUMMY66,
    C_DUMMY67,
    C_DUMMY68,
    C_DUMMY69,
    C_DUMMY70,

    /// <summary>
    /// C_Act_Boss_1 falls on 1118 and C_Dungeon_Boss_7 on 1131, the numbers EnemyUnitID pins; the
    /// two Boss_8 entries take 1132 and 1133, so C_max_Count is 1134.
    /// </summary>
    C_Act_Boss_1,
    C_Act_Boss_2,
    C_Act_Boss_3,
    C_Act_Boss_4,
    C_Act_Boss_5,
    C_Act_Boss_6,
    C_Act_Boss_7,

    C_Dungeon_Boss_1,
    C_Dungeon_Boss_2,
    C_Dungeon_Boss_3,
    C_Dungeon_Boss_4,
    C_Dungeon_Boss_5,
    C_Dungeon_Boss_6,
    C_Dungeon_Boss_7,
    C_Dungeon_Boss_8_Human,
    C_Dungeon_Boss_8_Spider,
    C_max_Count,
    #endregion


    /// <summary>
    /// Summons restart at an explicit 2000, so C_Summon_Druk is 2001 and C_Summon_Ignis 2002.
    /// </summary>
    C_Summon_Xuelong = 2000,
    C_Summon_Druk,      
    C_Summon_Ignis, 

    #region *****Star Pig Enemy
    STAR_PIG = 10000,
    #endregion
}

public enum ItemSlotType 
{ 
	None = 0,
	HaveSlot,
	UnitSlot,
}

/// <summary>
/// Values rise 0 to 5 in listed order, so a numeric comparison such as value &gt;= Rarity.Elite (2)
/// ranks tiers.
/// </summary>
public enum Rarity 
{ 
	Common = 0,
	Veteran,
	Elite,
	Ace,
	Hero,
	Legendary,
}

/// <summary>
/// As a struct, assigning or passing it copies every field, so changing a copy leaves the source
/// unchanged; a default instance has eUnitID C_NONE (0), eRarity Common, level 0 and every flag
/// false.
/// </summary>
public struct ReceiveUnit
{
	public Buytype eBuytype;
	public int iPrice;
	public int iWholeIndex;
	public EUnitID eUnitID;
	public Rarity eRarity;
	public int iLevel;
	public float fExp;
	public bool bIsReadySlot;
	public bool bUseChanceCard;

    public bool bIsTutorial;
}


/// <summary>
/// Explicit values keep base units equal to EUnitID's player entries and, plus 1000, to
/// EnemyUnitID, e.g. mage is 20 here, C_MAGE is 20 and EnemyUnitID.mage is 1020. Unnamed gaps such
/// as 7 and 8 or 16 to 18 are the numbers EUnitID gives its dummy entries.
/// </summary>
public enum PlayerUnitID
{
	None		=0,
	swordsman	=1,
	 destroyer	= 2,
	demolisher	=3	,
	berserker	=4	,
	warrior		=5, 
	sowrdmaster	=6	,
	
	sworddancer	=9	,
	archer		=10	,
	drillshooter=11	,
	augershooter=12	,
	intercepor	=13,
	arcshooter	=14,
	hawkeye		=15,
	
	stinger		=19	,
	mage		=20,
	firemage	=21	,
	firemaster	=22	,
	doomcaster	=23	,
	blackmage	=24	,
	deathbringer=25,
	
	silencer	=29	,
	knight		=30	,
	lancer		=31	,
	striker		=32	,
	steelknight =33	,
	assaultknight=34	,
	dragonknight=35	,
	
	basher		=39	,
	defender	=40	,
	protector	=41	,
	dreadnaught	=42	,
	guardian	=43,
	paladin		=44,
	smasher		=45,
	
	suppressor	=49	,
	elementalist=50	,
	combatelementalist=51,
	windelementalist=	52	,
	fireelementalist=	53	,
	guardianelementalist=54	,
	waterelementalist=	55	,
	
	earthelementalist=	59,
	spearman	=	60	,
	longspearman=		61	,
	executioner	=		62	,
	spartan		=		63	,
	javelinthrower=		64	,
	sweeper=			65	,
	
	hastati=			69	,
	goliath=			70	,
	cyclops=			71	,
	gigantes=			72	,
	colossus=			73	,
	titan=				74	,
	atlas=				75,
	
	stomper=			79	,
	rogue=				80	,
	pirate=				81	,
	piratecaptain=		82	,
	pirateswordman=		83,
	shadow=				84	,
	ninja=				85	,
	
	assassin	=89	,
	druid=			90,

    /// <summary>
    /// p_demolisher has no explicit value, so it takes druid plus one, 91, and the p_ entries count
    /// up to p_hastati at 118.
    /// </summary>
    p_demolisher,
	p_berserker	,
	p_sowrdmaster,	

	p_sworddancer,	
	p_augershooter,	
	p_intercepor,	
	p_hawkeye,		
					
	p_stinger,		
	p_firemaster,	
	p_doomcaster,	
	p_deathbringer,	

	p_silencer,		
	p_striker,		
	p_steelknight,	
	p_dragonknight,
					
	p_basher,		
	p_dreadnaught,	
	p_guardian,	
	p_smasher,		
				
	p_suppressor,	
	p_windelementalist,		
	p_fireelementalist,		
	p_waterelementalist,	
	p_earthelementalist,	

	p_executioner,	
	p_spartan,		
	p_sweeper,		
				
	p_hastati,		
	/// <summary>
	/// p_colossus and p_gigantes are pinned out of listed order to 120 and 119, which match
	/// EUnitID's P_COLOSSUS and P_GIGANTES; p_atlas is 121 and p_stomper through p_assassin
	/// continue from 122 to 126.
	/// </summary>
	p_colossus = 120,
	p_gigantes = 119,
	p_atlas = 121,
				
	p_stomper,		
	p_piratecaptain,
	p_pirateswordman,
	p_ninja,		
				
	p_assassin,		

	/// <summary>
	/// Set to 140 directly, equal to EUnitID.PlayerUnit_Max_Count, rather than following
	/// p_assassin's 126.
	/// </summary>
	max = 140,
}

public enum ItemCategory
{
	None = 0,
	RightHand,
	LeftHand,
	Foot,
	Armor,
	Accessory,
	PowerSkill,
}

/// <summary>
/// Each value equals its star count, Base 0 through Star5 5.
/// </summary>
public enum ItemStar
{
	Base = 0,
	Star1,
	Star2,
	Star3,
	Star4,
	Star5,
}
/// <summary>
/// Underlying values are positions, not the amounts in the names: XP_50 is 1 and XP_1000 is 7, with
/// Max_Count at 8.
/// </summary>
public enum EssenseID 
{
    None = 0,

    XP_50,
    XP_100,
    XP_200,
    XP_300,
    XP_400,
    XP_500,
	XP_1000,

    Max_Count,
}

/// <summary>
/// Categories start at fixed anchors (sword 2, shield 53, clotharmor 88, boots 122, ring 158,
/// scrolls 180) and count up within each, e.g. rapier is 21 and twinjavelin 166. The h_ block
/// starts at 1000 with no gaps, so h_ values are not a fixed offset from their base items: shield
/// is 53 but h_shield 1020.
/// </summary>
public enum ItemID 
{
	none 	= 0,	
	sword	= 2,
	bastardsword        ,
	dragonslayer        ,
	bow                 ,
	longbow             ,
	crossbow            ,
	heavycrossbow       ,
	staff               ,
	spear               ,
	lance               ,
	longspear           ,
	scimitar            ,
	mace                ,
	wand                ,
	club                ,
	column              ,
	tree                ,
	dagger              ,
	cutlass             ,
	rapier              ,

	shield				= 53,
	kiteshield          ,
	heatershield        ,
	pistol              ,

	clotharmor			= 88,
	leatherarmor        ,
	steelarmor          ,

	boots				= 122,
	horse               ,
	finehorse           ,
	pegasus             ,
	clydesdale          ,

	ring				= 158,
	bracelet			,
	pendant				,
	smalltalisman		,
	midiumtalisman		,
	bigtalisman			,
	horsearmor          ,
	javelin				,
	twinjavelin			,

	order_scroll_defence=180,
	order_scroll_recover=181,
	order_scroll_repair =182,

	// 히든 아이템
	h_sword                	=1000 ,
	h_bastardsword      	 	,
	h_dragonslayer      	    ,
	h_bow               	    ,
	h_longbow           	    ,
	h_crossbow          	    ,
	h_heavycrossbow     	    ,
	h_staff             	    ,
	h_spear             	    ,
	h_lance             	    ,
	h_longspear         	    ,
	h_scimitar          	    ,
	h_mace              	    ,
	h_wand              	    ,
	h_club              	    ,
	h_column            	    ,
	h_tree              	    ,
	h_dagger            	    ,
	h_cutlass            	    ,
	h_rapier            	    ,
	h_shield            		   ,
	h_kiteshield        	    ,
	h_heatershield      	    ,
	h_pistol            	    ,
	h_clotharmor        	    ,
	h_leatherarmor      	    ,
	h_steelarmor        	    ,
	h_boots             		    ,
	h_horse             	    ,
	h_finehorse         	        ,
	h_pegasus           	    ,
	h_clydesdale        	    ,
	h_ring              	    ,
	h_bracelet          	    ,
	h_pendant           	    ,
	h_smalltalisman     	    ,
	h_midiumtalisman    	    ,
	h_bigtalisman       	    ,
	h_horsearmor        	    ,
	h_javelin 			           ,
	h_twinjavelin          	    ,

	/// <summary>
	/// Each power-skill item is PSkillStart plus its PowerSkillID value, e.g. Frost 2005 = 2000 +
	/// 5, and PSkillEnd (2021) minus PSkillStart equals PowerSkillID.Count (21); the two enums stay
	/// in step only while both lists keep the same order.
	/// </summary>
	PSkillStart						= 2000, 
	Destruction						= 2001,	       
	Gravity 						= 2002,	       
	Vengeance 						= 2003,	     
	Enchantment 					= 2004,	      
	Frost 					     	= 2005,
	Weaken				       		= 2006,
	Piercing						= 2007,
	Protection 					    = 2008,
	Assassin 						= 2009,
	Silence 						= 2010,
	Medic 							= 2011,
	Saint 							= 2012,
	Commander 						= 2013,
	Thunder 						= 2014,
	Purification 					= 2015,
	Savage 							= 2016,
	Phoenix 						= 2017,
	LighteningFlash 				= 2018,
	Vampire 						= 2019,
	Brawler 						= 2020,
	PSkillEnd 						= 2021,

	max_ItemID =2022,
}

/// <summary>
/// Implicit values 1 to 20 follow ItemID's power-skill order; Count is 21 and None, 0, is the
/// default.
/// </summary>
public enum PowerSkillID {

	None = 0,
	Destruction,					
	Gravity ,						
	Vengeance,					
	Enchantment,					
	Frost 		,					
	Weaken		,					
	Piercing	,					
	Protection	,					
	Assassin 		,						
	Silence,				
	Medic,						
	Saint 	,					
	Commander,					
	Thunder,					
	Purification 		,			
	Savage,						
	Phoenix 			,		
	LighteningFlash 		,		
	Vampire,					
	Brawler,
	Count,
};


/// <summary>
/// None is 0, so tier_N has the value N, from 1 to 7.
/// </summary>
public enum LeagueTier
{
	None = 0,
	tier_1,
	tier_2,
	tier_3,
	tier_4,
	tier_5,
	tier_6,
	tier_7,

}

/// <summary>
/// Numbering starts at 0, so LeagueTitle_N has the value N - 1.
/// </summary>
public enum LeagueTitle
{
	LeagueTitle_1 = 0,
	LeagueTitle_2 = 1,
	LeagueTitle_3 = 2,
	LeagueTitle_4 = 3,
	LeagueTitle_5 = 4,

}


public enum SearchPlaceID
{
	None = 0,
	Kingdom,
	Forest,
	Desert,
	Volcano,
	Plateau,
	Valley,
	Seaside,
}


public enum SearchID
{
	None = 0,
	NormalSearch,
	NormalMoreSearch,
	RareSearch,
	RareMoreSearch,
	KnightSearch,
	HeroSearch,
	HonorNormalSearch,
	HonorMoreSearch,
}

/// <summary>
/// Five levels from 1 to 5 with Standard at 3 in the middle; Max_Count is 6, one past the last
/// level.
/// </summary>
public enum Intelligence
{
	None = 0,
	Fool ,
	Dull,
	Standard,
	Smart,
	Genius,

	Max_Count,
}

/// <summary>
/// Same layout as Intelligence: levels 1 to 5, Standard at 3, Max_Count 6.
/// </summary>
public enum Physical
{
	None = 0,
	Feeble ,
	Slowcoach,
	Standard,
	Active,
	Athletic,

	Max_Count,
}

public enum ExamCategory
{
	None = 0,
	SmallTalisman,
	BigTalisman,
	BigTalisman_Coupon,
	
}

public enum MachineResultType
{
	Standard = 0,
	Fail,
	Success,
}

/// <summary>
/// Success is 0, so an unassigned result reads as Success; the failure cases are 1 to 3.
/// </summary>
public enum InviteCode_Result	// 초대코드결과
{
	Success = 0,
	Fail_CantUseMyCode,
	Fail_NotExistCode,
	Fail_AlreadyUseCode,

}



/// <summary>
/// None, Idle and Normal are aliases of Wait, all 0, so each compares equal to Wait, and
/// Enum.ToString on 0 may return any of the four names.
/// </summary>
public enum PartyState
{
	Wait = 0,
	Explorer,
	Training,
	Study,
	None = Wait, Idle = Wait, Normal = Wait,
}


/// <summary>
/// onlyCash is 0x100 + 0x10 = 0x110 and so contains onlyRoot's bit: a test (value &amp; onlyRoot)
/// != 0 is true for both onlyRoot and onlyCash. All is 0x1000 alone and carries none of the other
/// bits.
/// </summary>
public enum HowToPickUp
{
	NoWay			= 0x00000001,
	onlyRoot		= 0x00000010,
	onlyCash		= 0x00000100+0x00000010,
	All				= 0x00001000,
}

public enum LeagueItemID
{
	None = 0,
	MoreTax = 1,
	OrderCloak = 2,
	OrderSwords = 3,
	OrderNecklace = 4,
	MoreKey = 5,
}

public enum PvPStartType
{
	AutoStart = 0,
	PageShow,
	ButtonShow,
	STOP,
	NO_PVPDATA,
}

public enum PVPResult
{
	NOTYET = 0,
	WIN,
	LOSE,
}

public enum NoticeType
{
	Base = 0,
	ExamTimer,
	PartyWorkDone,
	ChanceCard,
}

/// <summary>
/// TitleScene is -1 and the named scenes count 0 to 5; every alias on the last line equals
/// MainScene, 0, so each compares equal to MainScene and to the others.
/// </summary>
public enum SceneID
{
	TitleScene = -1,
	MainScene,
	BattleScene,
	LoadingBattleEnd,
	LoadingforLocalBattle,
	LoadingforPvPBattle,
	ChallengeModeBattle,
	Main = MainScene, Main_Overview = MainScene, MAIN = MainScene, SCN_MAIN = MainScene, Clan = MainScene, Progress = MainScene, Scene01 = MainScene, Lobby = MainScene, GAMEMAIN = MainScene,
}



/// <summary>
/// The interface is internal, so only types in the same assembly can name it, though its members
/// are implicitly public.
/// </summary>
internal interface IpanelDepthManager
{
	void CloseOrBack_SendMessage();
	GameObject GetGameobject();


}

public enum MapID
{
	None = 0,
	Level1_Map,
	Level2_Map,
	Level3_Map,
	Level4_Map,
	Level5_Map,

	Max_Count,
}

/// <summary>
/// Every member after None takes its value from its position, e.g. Quest 1 and Acheivement 2, so
/// inserting a reward shifts every later value.
/// </summary>
public enum RewardType
{
	None = 0,
	Quest,
	Acheivement,
	FinancialTrouble,
	UnlockTax,
	UnlockSearchUnit,
	UnlockStore,
	UnlockLeague,
	UnlockTraining,
	UnlockMachine,
	UnlockParty2, 
	UnlockDungeon1,
	UnlockExplor,
	UnlockStudy,

	Invasion,
	Warmonger,
	HeadHunter,
	DungeonMaster,
	MixMaster,
	MasterOfSuppression,
	GodOfExam,
	MostFailure,
	BookWorm,
	PracticeBug,
	Adventurer,
	SpendThrift,
	TopCEO,
	Champion,
	Warlord,
	Challenger,
	EliteKnightage,
	UniqueKnightage,
	ExpertKnitage,
	CompleteVictory,
	WitchHunter,

	EssenceAddictive,
	BadBoss,
	Slaughterer,
	Moneybag,
	Diversity,
	Diplomatic,
	GoodJoe,
	HireToWin,
	ManOfAction,

	MasterSoldier,
	MasterSwordsman,
	MasterDefender,
	MasterMage,
	MasterKnight,
	MasterArcher,
	MasterGoliath,
	MasterSpearman,
	MasterElementalist,
	MasterRogue,

	UnlockFriend,
	UnlockSummon,

	UnlockParty3,
	UnlockGuardian1,
	UnlockGuardian2,
	UnlockGuardian3,
	UnlockGuardian4,

	UnlockParty4,
	UnlockParty5,
	UnlockGuardian5,
	UnlockGuardian6,
	UnlockGuardian7,
	UnlockGuardian8,


	Bandit,
	FirstTaxCollect,


}

#region *****Guardian
/// <summary>
/// None is -1, so guardians start at 0; mimicker has no explicit value and takes 13, one past
/// chione.
/// </summary>
public enum GuardianID
{
	None = -1,
	misswhite 			= 0,
	parvati 			= 1,
	tiamat	 			= 2,
	minerva 			= 3,

	thoth				= 4,
	hanuman	 			= 5,
	bellona	 			= 6,
	fortuna 			= 7,

	valkyrie 			= 8,
	zephyr 	 			= 9,
	odin 	 			= 10,
	phanes		 		= 11,

	chione 				= 12,
	mimicker
}

public enum GuardianType
{
	None = 0,
	CoolDown,
	TakeDamage,
	GiveDamage,
	Counter,
	Mission,
}
#endregion

#region *****Item

#region *****unit
/// <summary>
/// Most base enemies are their PlayerUnitID value plus 1000 and equal the matching EUnitID entry,
/// so a cast through int keeps the unit, e.g. 1030 is knight here and C_Rebel_KNIGHT there.
/// </summary>
public enum EnemyUnitID
{
	None = 0,

	swordsman  = 1001,
	destroyer  = 1002, 
	demolisher = 1003,
	berserker  = 1004, 
	warrior    = 1005, 
	sowrdmaster= 1006,

	sworddancer=1009, 
	/// <summary>
	/// Listed after sworddancer but pinned to 1007, so its position in the list has no effect on
	/// its value.
	/// </summary>
	banditSwordsman = 1007, 

	archer      = 1010, 
	drillshooter= 1011, 
	augershooter= 1012,
	intercepor  = 1013,
	arcshooter  = 1014,
	hawkeye     = 1015,

	stinger     = 1019, 
	mage        = 1020, 
	firemage    = 1021, 
	firemaster  = 1022, 
	doomcaster  = 1023, 
	blackmage   = 1024, 
	deathbringer= 1025,
                            
	silencer    = 1029, 
	knight	    = 1030, 
	lancer	    = 1031, 
	striker	    = 1032, 
	steelknight = 1033,
	assaultknight=1034, 
	dragonknight= 1035,
                            
	basher	    = 1039, 
	defender	= 1040, 
	protector	= 1041, 
	dreadnought	= 1042, 
	guardian	= 1043, 
	paladin		= 1044,
	smasher		= 1045,
                            
	suppressor	=1049,  
	elementalist=1050,  
	combatelementalist=1051,
	windelementalist= 1052,  
	fireelementalist= 1053, 
	guardianelementalist=1054, 
	waterelementalist= 1055,  
                            
	earthelementalist= 1059,
	spearman	= 1060, 
	longspearman=1061, 
	executioner	=1062, 
	spartan		=1063, 
	javelinthrower=1064,
	sweeper=1065, 

	hastati=1069, 
	goliath=1070,
	cyclops=1071,
	gigantes=1072,
	colossus=1073,
	titan=1074,
	atlas=1075, 

	stomper=1079,
	rogue=1080,

	pirate=1081,
	piratecaptain=1082,
	pirateswordman=1083,
	shadow=1084,
	ninja=1085, 

	assassin	=   1089,  
	druid       =   1090,  


	tutorial_SWORDSMAN = 1100,
	tutorial_ARCHER	,
	tutorial_MAGE,
	tutorial_KNIGHT,
	tutorial_DEFENDER,
	tutorial_HEALER,
	tutorial_SPEARMAN,
	tutorial_GOLIATH,
	tutorial_ROGUE,

	/// <summary>
	/// Pinned to 1118, which skips 1109 to 1117; the list stops at Dungeon_Boss_7 (1131), so
	/// EUnitID's 1132 and 1133 have no name in this enum.
	/// </summary>
	Act_Boss_1 = 1118,
	Act_Boss_2		, //1119					
	Act_Boss_3		, //1120					
	Act_Boss_4		, //1121					
	Act_Boss_5		, //1122					
	Act_Boss_6		, //1123					
	Act_Boss_7		, //1124					
	Dungeon_Boss_1	, //1125						
	Dungeon_Boss_2	, //1126						
	Dungeon_Boss_3	, //1127						
	Dungeon_Boss_4	, //1128						
	Dungeon_Boss_5	, //1129						
	Dungeon_Boss_6	, //1130						
	Dungeon_Boss_7	, //1131

}


#endregion

	#endregion

/// <summary>
/// SPR_FAIL is 0, so a default-initialized result reads as a failure.
/// </summary>
public enum SEARCH_PATH_RESULT
{
	SPR_FAIL,
	SPR_TARGET_FOUND,
	SPR_TARGET_NOT_FOUND,
	SPR_INCOMPLETE,
}

/// <summary>
/// RPR_FAILED is 0 as well, and the other results are 1 to 3 in listed order.
/// </summary>
public enum REQUEST_PATH_RESULT
{
	RPR_FAILED,
	RPR_REGISTERED,
	RPR_AT_DESTINATION,
	RPR_STRAIGHT_PATH_IS_CLEAR,
}
