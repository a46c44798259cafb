/*
 * Declares the int-backed enumerations the game uses for skills, skill targeting, units, stages,
 * tutorials, store items, voice events, server gifts and on-screen text. Nothing here runs; what
 * matters is the numeric value behind each member. Most members take an implicit value one above
 * the member before, so inserting, deleting or moving a member renumbers every later member up to
 * the next explicit assignment. Explicit values split several enums into ranges, such as skill IDs
 * from 1000 and 1100 or unit IDs from 90, 130, 1001 and 2000. Enums whose zero member is None,
 * NONE or NOTSET get that member as the default value of an unassigned field.
 */
using UnityEngine;


/// <summary>
/// Values fall into three blocks: the run from Rage gives 1 through 56 (Ghostspawn), item skills
/// give 1000 through 1030 (horsearmor_item_skill), and the internal block gives critical 1100
/// through stealth 1103.
/// </summary>
public enum SkillID
{
	None	=	0,
	/// <summary>
	/// Each member here takes the previous value plus one, so FireBall is 8 and Ignition, last on
	/// this line, is 28; adding a skill anywhere but after Ghostspawn changes the number of every
	/// skill after it.
	/// </summary>
	Rage	=	1,			DeadlySwing	,		Slipping	,		SwordDance	,		SupportingFire	,		Sniping	,		Penetration	,		FireBall	,		Explosion	,		FireWall,		MeteoStrike,		PoisionArrow,		PoisionField	,		Silence	,		ComboSpear	,		Getaway	,		Leap	,		KnockBack	,		ShieldAbsorption	,		IronWall	,		MagicShield	,		ShieldAura	,		Smash	,		ShieldDash	,		ForestProtection	,		Encouragement	,		Hurricane	,		Ignition	,
	Reflection	,		WaterShield	,		EarthProtection	,		PowerSwing	,		Big	,		Bigger	,		Bigest	,		GiantSwing	,		StoneSkin	,		Impregnability	,		Earthquake	,		TripleStabs	,		ShurikenStorm	,		MageKiller	,		Thunder	,		SandStorm	,		WaterPilar	,		GravityField	,		ZeroHour	,		Bonearrow	,		Resurrection	,		Blizzard	,		Greaterheal	,		StealthMode	,		TransformMode	,		SelfHeal	,		Poisoncircle	,			Ghostspawn,

	/// <summary>
	/// Restarting at 1000 keeps item skills apart from the run above, which can grow up to 999
	/// before it would reach this block.
	/// </summary>
	sword_item_skill	 = 1000,
	bastardsword_item_skill,
	dragonslayer_item_skill,
	bow_item_skill,
	crossbow_item_skill,
	heavycrossbow_item_skill,
	longbow_item_skill,	
	staff_item_skill,	
	horse_item_skill,	
	finehorse_item_skill,	
	pegasus_item_skill,	
	clydesdale_item_skill,	
	mace_item_skill,	
	wand_item_skill,	
	spear_item_skill,
	longspear_item_skill,
	scimitar_item_skill,
	javelin_item_skill,
	twinjavelin_item_skill,
	dagger_item_skill,
	cutlass_item_skill,
	rapier_item_skill,
	lance_item_skill,
	shield_item_skill,
	kiteshield_item_skill,
	heatershield_item_skill,
	club_item_skill,
	column_item_skill,
	tree_item_skill,
	pistol_item_skill,
	horsearmor_item_skill,

	// internal
	critical = 1100,
	block,
	dodge,
	stealth	
}


/// <summary>
/// Numbered 0 to 10 in declaration order, so ST_TARGET is the default value of an unassigned
/// SkillType field.
/// </summary>
public enum SkillType
{
	ST_TARGET,
	ST_SELF_BUFF,
	ST_GROUND,
	ST_DIRECTION,
	ST_PASSIVE,
	ST_TOGGLE,
	ST_DIRECTION_SECTOR,
	ST_GROUND_BOX,
	ST_TARGET_SECTOR,
	ST_GROUND_SECTOR,
	ST_SELF_OFFENSIVE,
}

public enum SkillTag
{
	None,
	offensive,
	defensive,
	buff,
}

/// <summary>
/// The sixteen direction members hold 0 to 15, and each value times 22.5 gives the angle in the
/// member's name with its fraction dropped, e.g. TILE_MOVE_67 is 3 and 3 × 22.5 = 67.5.
/// </summary>
public enum TILE_MOVE_DIR
{
	/// <summary>
	/// The -1 here and TILE_MOVE_INIT, which follows TILE_MOVE_337 and so takes 16, both lie
	/// outside the 0 to 15 direction values.
	/// </summary>
	TILE_MOVE_NONE	=	-1		,
	TILE_MOVE_0		=	0		,		TILE_MOVE_22	,		TILE_MOVE_45	,		TILE_MOVE_67	,
	TILE_MOVE_90	,		TILE_MOVE_112	,		TILE_MOVE_135	,		TILE_MOVE_157	,
	TILE_MOVE_180	,		TILE_MOVE_202	,		TILE_MOVE_225	,		TILE_MOVE_247	,
	TILE_MOVE_270	,		TILE_MOVE_292	,		TILE_MOVE_315	,		TILE_MOVE_337	,
							TILE_MOVE_INIT
}


/// <summary>
/// The four single filters are the bit values 1, 2, 4 and 8, and the combined members are their
/// bitwise OR, so a filter can be tested for one part with a bitwise AND.
/// </summary>
public enum SkillTargetFilter
{
	STF_OPPOSITE_TEAM	=	1		,		STF_ALLIES		=	2	,		STF_NEUTRAL		=	4	,		STF_HEROES_ONLY	=	8	,

	STF_OPPOSITE_TEAM_AND_NEUTRAL	=	(STF_OPPOSITE_TEAM | STF_NEUTRAL)		,
	/// <summary>
	/// Takes its value implicitly as one more than 5, giving 6, which equals STF_ALLIES (2) OR
	/// STF_NEUTRAL (4); that match holds only while this member directly follows a member worth 5.
	/// </summary>
	STF_ALLIES_AND_NEUTRAL		,

	/// <summary>
	/// 1 | 8 gives 9 here, and the next member is 2 | 8 = 10.
	/// </summary>
	STF_OPPOSITE_TEAM_HEROES_ONLY	=	(STF_OPPOSITE_TEAM | STF_HEROES_ONLY)		,
	STF_ALLIES_HEROES_ONLY			=	(STF_ALLIES | STF_HEROES_ONLY)		,
}


/// <summary>
/// Player units sit in groups of ten (1-9, 10-19, 20-29 and so on) with some values pinned near the
/// end of a group, paragon units run 90 to 126, militia 130 to 138, tutorial units 1100 to 1108,
/// act bosses 1118 to 1124, dungeon bosses 1125 to 1133 and summons 2000 to 2002.
/// </summary>
public enum UnitID
{
	None	=	0		,

	// player group1
	swordsman	=	1		,		destroyer	,		demolisher		,		berserker	,		warrior		,	

	/// <summary>
	/// sworddancer is pinned to 9, leaving 7 and 8 unused among player values.
	/// </summary>
	swordmaster	=	6		,		sworddancer		=	9			,

	archer	=	10		,		drillshooter	,		augershooter	,		interceptor		,	arcshooter	,			hawkeye			=	15	,

	stinger		=	19		,

	mage	=	20		,		firemage		,		firemaster		,		doomcaster			,		blackmage	,		deathbringer	,

	silencer	=	29		,

	knight	=	30		,		lancer		,		striker		=	32	,

	steelknight		=	33		,		assaultknight	,		dragonknight	,

	basher	=	39		,		defender	,			protector	,			dreadnaught		,			guardian	,			paladin		,			smasher	,	

	suppressor	=	49		,

	elementalist	=	50		,		combatelementalist	,		windelementalist	,		fireelementalist	,		guardianelementalist	,	waterelementalist	,
	earthelementalist		=	59		,

	spearman	=	60		,		longspearman	,		executioner		,			spartan		,			javelinthrower		,			sweeper	,	

	hastati		=	69		,	

	goliath	=	70		,		cyclops		,		gigantes		,		colossus	,		titan	,		atlas	,

	stomper		=	79		,

	rogue	=	80		,		pirate		,		piratecaptain	,	pirateswordsman		,

	shadow	=	84		,		ninja		,

	assassin	=	89		,

	// paragon
	druid 		=	90		, 		
	/// <summary>
	/// Values continue from druid's 90, so paragon_demolisher is 91 and paragon_assassin, last in
	/// the run, is 126.
	/// </summary>
	paragon_demolisher		, 		paragon_berserker		, 		paragon_swordmaster		, 		paragon_sworddancer		,
	paragon_augershooter 	, 		paragon_interceptor		, 		paragon_hawkeye			, 		paragon_stinger			,
	paragon_firemaster 		, 		paragon_doomcaster		, 		paragon_deathbringer	, 		paragon_silencer		,
	paragon_striker 		, 		paragon_steelknight 	, 		paragon_dragonknight	, 
	paragon_basher				,		
	paragon_dreadnaught		, 		paragon_guardian 		, 		paragon_smasher 		, 		paragon_suppressor		,
	paragon_windelementalist , 		paragon_fireelementalist	, 		paragon_waterelementalist , 		paragon_earthelementalist	,
	paragon_executioner		, 		paragon_spartan 		, 		paragon_sweeper 		,
	paragon_hastati 		, 		paragon_gigantes 		, 		paragon_colossus		, 		paragon_atlas 			, 		paragon_stomper,
	paragon_piratecaptain,	paragon_pirateswordsman		, 		paragon_ninja 			, 		paragon_assassin		,

	// militia
	militia_swordsman 	=	130			,		militia_archer	,			militia_mage	,			militia_knight	,			militia_defender,			militia_elementalist	,				
	/// <summary>
	/// Pinning 136 matches what the run would give after militia_elementalist at 135, so
	/// militia_goliath and militia_rogue become 137 and 138.
	/// </summary>
	militia_spearman	=	136		,		militia_goliath,			militia_rogue	,

	// enemy
	enemy_swordsman	=	1001		,		enemy_destroyer	,		enemy_demolisher		,		enemy_berserker	,		enemy_warrior		,	

	/// <summary>
	/// Every enemy_ member that shares a name with a player member has that member's value plus
	/// 1000, e.g. enemy_swordsman 1001 against swordsman 1 and enemy_earthelementalist 1059 against
	/// earthelementalist 59.
	/// </summary>
	enemy_swordmaster	=	1006		,		enemy_sworddancer		=	1009			,

	/// <summary>
	/// enemy_hawkeye is pinned to 1015 and enemy_bandit then goes back to 1007, a value with no
	/// player counterpart; C# allows repeated enum values, so only these explicit numbers keep IDs
	/// distinct.
	/// </summary>
	enemy_archer	=	1010		,		enemy_drillshooter	,		enemy_augershooter	,		enemy_interceptor		,	enemy_arcshooter	,			enemy_hawkeye			=1015	,
	enemy_bandit=1007,

	enemy_stinger		=	1019		,

	enemy_mage	=	1020		,		enemy_firemage		,		enemy_firemaster		,		enemy_doomcaster			,		enemy_blackmage	,		

	enemy_silencer	=	1029		,

	enemy_knight	=	1030		,		enemy_lancer		,	

	enemy_assaultknight	=	1034		,

	enemy_basher				=	1039		,		enemy_defender	,			enemy_protector	,			enemy_dreadnaught		,			enemy_guardian	,			enemy_paladin		,			enemy_smasher	,	

	enemy_suppressor	=	1049		,

	/// <summary>
	/// Between these explicit values 1052 and 1055 to 1058 stay unused except 1056, which
	/// enemy_healer takes further down.
	/// </summary>
	enemy_elementalist	=	1050		,		enemy_combatelementalist	,	enemy_fireelementalist	=	1053	,		enemy_guardianelementalist	,	enemy_earthelementalist	=	1059		,

	enemy_spearman	=	1060		,		enemy_longspearman	,		enemy_executioner		,			enemy_spartan		,			enemy_javelinthrower		,			enemy_sweeper	,	

	enemy_hastati		=	1069		,	

	enemy_goliath	=	1070		,		enemy_cyclops		,		enemy_gigantes		,		enemy_colossus	,		enemy_titan	,		enemy_atlas	,

	enemy_stomper		=	1079		,

	enemy_rogue	=	1080		,		enemy_pirate		,		enemy_piratecaptain	,	enemy_pirateswordsman		,

	enemy_shadow	=	1084		,		enemy_ninja,

	enemy_assassin	=	1089		,

	// tutorials
	tutorial_swordsman	=	1100,	tutorial_archer,	tutorial_mage,	tutorial_knight,	tutorial_defender,	tutorial_healer,	tutorial_spearman,	tutorial_goliath,	tutorial_rogue,

	/// <summary>
	/// Being explicit, this value does not depend on the member's position, and the members after
	/// it restart at 1118.
	/// </summary>
	enemy_healer = 1056,

	Act_Boss_1	=	1118		,		Act_Boss_2	,		Act_Boss_3	,		Act_Boss_4	,		Act_Boss_5	,		Act_Boss_6	,		Act_Boss_7			,

	Dungeon_Boss_1	=	1125	,		Dungeon_Boss_2	,		Dungeon_Boss_3	,		Dungeon_Boss_4	,		Dungeon_Boss_5	,		Dungeon_Boss_6	,		Dungeon_Boss_7			,		Dungeon_Boss_8_Human	,		Dungeon_Boss_8_Spider,

	/// <summary>
	/// 140 is above every player, paragon and militia value (highest 138) and below every value
	/// from 1001 up.
	/// </summary>
	max		=	140		,

	summon_xuelong	=	2000	,		summon_druk			,		summon_ignis			,

}

/// <summary>
/// None is 0 and the slots follow as 1 (HaveSlot) through 6 (Sub4Slot).
/// </summary>
public enum SlotType
{
	None,
	HaveSlot	,		MainSlot,	Sub1Slot,	Sub2Slot,	Sub3Slot,	Sub4Slot,

}

public enum UnitTag
{
	None	=	0,


	/// <summary>
	/// Tags run 1 to 7 with Boss at 8; they are not powers of two, so unlike SkillTargetFilter they
	/// cannot be combined as bits.
	/// </summary>
	Cavalry	=	1,	Fighter,	Ranged,	Support,	Tank,	Mage,	Special,

	Boss,
}

public enum UnitGender
{
	None	=	0,
	Male,
	Female,
}


/// <summary>
/// Numbered 0 (None) to 7 (Thunder), separate from the summon_ members of UnitID that start at
/// 2000.
/// </summary>
public enum SummonID
{
	None	=	0,
	Friend,
	Potion,
	Miracle,
	Dragon_1,
	Dragon_2,
	Dragon_3,
	Thunder
}

/// <summary>
/// Values start at 0 and count up, so numbers inside member names are not their values:
/// Event51_StageTip is 15 and Ending is 43.
/// </summary>
public enum VoiceEventType
{
	Store,
	FinancialTrouble,
	Opening,
	Bandit,
	SuggestWork,
	Event7to8_FirstTraining,
	Event15to16_FirstStudy,
	Event14_UnlockAdventure,
	Cant_Adventure,
	Event86_FirstAdventure,
	Event10to11_Prison,
	Event81_FirstMachine,
	MachineResult,

	RobinFirstMeet,
	GuardianFirstMeet,

	Event51_StageTip,
	Event52_StageTip,
	Event53_StageTip,
	Event54_StageTip,
	Event55_StageTip,
	Event56_StageTip,
	Event57_StageTip,
	Event59_StageTip,
	Event60_StageTip,
	Event61_StageTip,
	Event62_StageTip,
	Event63_StageTip,
	Event64_StageTip,
	Event65_StageTip,
	Event68_StageTip,
	Event69_StageTip,
	Event70_StageTip,
	Event71_StageTip,
	Event72_StageTip,
	Event73_StageTip,
	Event74_StageTip,
	Event75_StageTip,
	Event79_StageTip,
	Event80_StageTip,

	Event66_GoldValley,

	Event67_GoldValley_Done,

	Event77_Cave,

	Event78_Valley,

	Ending,
}

/// <summary>
/// Each pack family starts at its own explicit value (GoldPack 1-5, KeyPack 20-23, CashPack 40-45,
/// BuildingPack 70-74, HonorItemPack 80-83), so a family can grow by implicit values until it
/// reaches the next explicit start.
/// </summary>
public enum StoreItemID
{
	None	=	0,
	GoldPack_1,
	GoldPack_2,
	GoldPack_3,
	GoldPack_4,
	GoldPack_5,
	KeyPack_1	=	20,
	KeyPack_2,
	KeyPack_3,
	KeyPack_4,
	CashPack_1	=	40,
	CashPack_2,
	CashPack_3,
	CashPack_4,
	CashPack_5,
	CashPack_6,
	SlotUnlock	=	50,
	ChallengeCash = 60,
	BuildingPack_1 = 70,
	BuildingPack_2,
	BuildingPack_3,
	BuildingPack_4,
	BuildingPack_5,
	HonorItemPack_1 = 80,
	HonorItemPack_2,
	HonorItemPack_3,
	HonorItemPack_4,
	InventoryPack = 90,
	CashItem_ResetLeague = 100,
}

/// <summary>
/// Every member has an explicit value from 0 to 111 with no gaps or repeats, so reordering members
/// leaves values unchanged; Opening and Ending hold 69 and 70 between Event_50 and Event_51.
/// </summary>
public enum TutorialType
{
	Main1_1 = 0,
	Main1_2 = 1,
	Main1_3 = 2,
	Event_1 = 3,
	Event_2 = 4,
	Event_3 = 5,
	Event_4 = 6,
	Event_5 = 7,
	Event_6 = 8,
	Event_7 = 9,
	Event_8 = 10,
	Event_9 = 11,
	Event_10 = 12,
	Event_11 = 13,
	Event_12 = 14,
	Event_13 = 15,
	Event_14 = 16,
	Event_15 = 17,
	Event_16 = 18,
	Main2_1 = 19,
	Event_17 = 20,
	Event_18 = 21,
	Event_19 = 22,
	Event_20 = 23,
	Event_21 = 24,
	Event_22 = 25,
	Main2_2 = 26,
	Main2_3 = 27,
	Event_23 = 28,
	Main3_1 = 29,
	Event_24 = 30,
	Event_25 = 31,
	Event_26 = 32,
	Event_27 = 33,
	Main3_2 = 34,
	Main3_3 = 35,
	Main4_1 = 36,
	Event_28 = 37,
	Event_29 = 38,
	Event_30 = 39,
	Event_31 = 40,
	Main4_2 = 41,
	Main4_3 = 42,
	Main5_1 = 43,
	Event_32 = 44,
	Event_33 = 45,
	Event_34 = 46,
	Event_35 = 47,
	Main5_2 = 48,
	Main5_3 = 49,
	Main6_1 = 50,
	Event_36 = 51,
	Event_37 = 52,
	Event_38 = 53,
	Event_39 = 54,
	Event_40 = 55,
	Event_41 = 56,
	Main6_2 = 57,
	Main6_3 = 58,
	Main7_1 = 59,
	Event_42 = 60,
	Event_43 = 61,
	Event_44 = 62,
	Event_45 = 63,
	Event_46 = 64,
	Event_47 = 65,
	Event_48 = 66,
	Event_49 = 67,
	Event_50 = 68,
	Opening = 69,
	Ending = 70,
	Event_51 = 71,
	Event_52 = 72,
	Event_53 = 73,
	Event_54 = 74,
	Event_55 = 75,
	Event_56 = 76,
	Event_57 = 77,
	Event_58 = 78,
	Event_59 = 79,
	Event_60 = 80,
	Event_61 = 81,
	Event_62 = 82,
	Event_63 = 83,
	Event_64 = 84,
	Event_65 = 85,
	Event_66 = 86,
	Event_67 = 87,
	Event_68 = 88,
	Event_69 = 89,
	Event_70 = 90,
	Event_71 = 91,
	Event_72 = 92,
	Event_73 = 93,
	Event_74 = 94,
	Event_75 = 95,
	Event_76 = 96,
	Event_77 = 97,
	Event_78 = 98,
	Event_79 = 99,
	Event_80 = 100,
	Event_81 = 101,
	Event_82 = 102,
	Event_83 = 103,
	Event_84 = 104,
	Event_85 = 105,
	Event_86 = 106,
	Event_87 = 107,
	Event_88 = 108,
	Event_89 = 109,
	Event_90 = 110,
	Event_100 = 111,
}


/// <summary>
/// Stages are numbered act by act in twelves, so ActN_M equals (N - 1) × 12 + M: Act3_5 is 2 × 12 +
/// 5 = 29 and Act7_12 is 84, with Start at -1 below None.
/// </summary>
public enum StageID
{
	Start 			= -1,
	None		= 0	,

	Act1_1				,			Act1_2		,			Act1_3		,			Act1_4		,			Act1_5		,			Act1_6		,			Act1_7		,			Act1_8			,			Act1_9		,			Act1_10		,			Act1_11		,			Act1_12		,
	Act2_1				,			Act2_2		,			Act2_3		,			Act2_4		,			Act2_5		,			Act2_6		,			Act2_7		,			Act2_8			,			Act2_9		,			Act2_10		,			Act2_11		,			Act2_12		,
	Act3_1				,			Act3_2		,			Act3_3		,			Act3_4		,			Act3_5		,			Act3_6		,			Act3_7		,			Act3_8			,			Act3_9		,			Act3_10		,			Act3_11		,			Act3_12		,
	Act4_1				,			Act4_2		,			Act4_3		,			Act4_4		,			Act4_5		,			Act4_6		,			Act4_7		,			Act4_8			,			Act4_9		,			Act4_10		,			Act4_11		,			Act4_12		,
	Act5_1				,			Act5_2		,			Act5_3		,			Act5_4		,			Act5_5		,			Act5_6		,			Act5_7		,			Act5_8			,			Act5_9		,			Act5_10		,			Act5_11		,			Act5_12		,
	Act6_1				,			Act6_2		,			Act6_3		,			Act6_4		,			Act6_5		,			Act6_6		,			Act6_7		,			Act6_8			,			Act6_9		,			Act6_10		,			Act6_11		,			Act6_12		,
	Act7_1				,			Act7_2		,			Act7_3		,			Act7_4		,			Act7_5		,			Act7_6		,			Act7_7		,			Act7_8			,			Act7_9		,			Act7_10		,			Act7_11		,			Act7_12		,

	/// <summary>
	/// Takes 85, one past Act7_12, so it rises by one for each stage added above it.
	/// </summary>
	max_stageIdx	,

}

public enum StageState
{
	None	=	0		,

	invasion		,

	recover			,

	destroyed		,
	defenced		,

}

public enum UNIT_TYPE
{
	NONE	=	0	,
	PLAYER			,
	BOSS			,
}

/// <summary>
/// NOTSET is 0 and the rest count up from CRITICAL at 1 to MISS at 6.
/// </summary>
public enum UITEXTTYPE
{
	NOTSET = 0,
	CRITICAL,
	DODGE,
	BLOCKED,
	IMMUNE,
	
	HP_BAR,
	MISS,
}

/// <summary>
/// SHOW is 0, so a field of this type that was never assigned reads as SHOW.
/// </summary>
public enum UISHOWSTATE
{
	SHOW = 0,
	HIDE,
}

/// <summary>
/// None is 0 and the rest follow in declaration order, ending with HeroSupport at 14.
/// </summary>
public enum What_ServerGift
{
	None = 0,
	Item,
	Key,
	Gold,
	Ruby,
	Essence,
	TreasureMapLv1,
	TreasureMapLv2,
	TreasureMapLv3,
	TreasureMapLv4,
	TreasureMapLv5,
	Charactor,
	Exam_BigTalisman,
	KnightSupport,
	HeroSupport,
}

/// <summary>
/// None is 0 and the rest follow in declaration order, ending with GMGIFT at 8.
/// </summary>
public enum Why_ServerGift
{
	None = 0,
	DayEvent,
	WeekEvent,
	MonthEvent,
	YearEvent,
	Recommend,
	PreOrder,
	CafeEvent,
	GMGIFT,
}
