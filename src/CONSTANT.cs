/*
 * Holds game-wide constants and lookup tables: level caps, rarity steps, chat socket settings,
 * ranking and challenge paging, the building and stage grids, timers and platform identifiers. The
 * class has no behaviour, and other code reads its const and static fields directly. Several
 * tables are sized to match counts declared here: the building icon grid is 7 by 12, matching
 * ACT_COUNT and STAGE_COUNT, and the no-clear icon and dungeon arrays each have 7 entries. The
 * static arrays are not readonly, so any code can change their contents at runtime, and every
 * reader sees the change.
 */
using UnityEngine;

public class CONSTANT {
	public const int MIX_MAX_LEVEL = 40;
	public const int MIX_MILITIA_MAX_LEVEL = 30;		

	/// <summary>
	/// The six rarity values rise in steps of 5 from 0 to 25, so they keep their order and can be
	/// compared with &lt; and &gt;.
	/// </summary>
	public const int RARITY_COMMON = 0;										
	public const int RARITY_VETERAN = 5;									
	public const int RARITY_ELITE = 10;									
	public const int RARITY_ACE = 15;										
	public const int RARITY_HERO = 20;									
	public const int RARITY_LEGENDARY = 25;

	/// <summary>
	/// Icon names for one to six stars, matched by exact string.
	/// </summary>
	public const string STAR_ICON1 = "star1";
	public const string STAR_ICON2 = "star2";
	public const string STAR_ICON3 = "star3";
	public const string STAR_ICON4 = "star4";
	public const string STAR_ICON5 = "star5";
	public const string STAR_ICON6 = "star6";

	//=====
	// Socket Define
	//=====
	// The chat server's address comes from the GAME_CHAT_HOST setting; this machine where it is not set.
	public static readonly string HOST = System.Environment.GetEnvironmentVariable("GAME_CHAT_HOST") ?? "127.0.0.1";

	/// <summary>
	/// Port paired with HOST above for the chat connection.
	/// </summary>
	public const int PORT = 12000;
	public const int CHAT_START_SEED = 1;
	public const int CHAT_RAND_STARTSEED = 799;
	public const int CHAT_RAND_ENDSEED = 999;
	public const string ADMINSYSTEM = "[admin_system]";
	public const string SERVERBUSY = "SERVER_BUSY";

	public const int START_RANK = 1;
	public const int RANK_COUNT = 50;
	public const int RANK_NEAR_PLAYER_COUNT = 20;
	/// <summary>
	/// Because this is a float, dividing an int count by it keeps the fraction: RANK_COUNT 50 /
	/// 10.0 gives 5 pages, while 51 would give 5.1 and need rounding up to 6.
	/// </summary>
	public const float NUM_PER_PAGE = 10.0f;

	public const int LEAGUE_STAGE_TOTAL_COUNT = 7;

	public const string CHALLANGE_MODE_SAVE_STRING = "SETCHALLENGEMODE_SAVETIME";
	public const int CHALLANGE_ENEMY_LIST_COUNT  = 30;
	/// <summary>
	/// A 5 by 7 table with 7 columns, the same as LEAGUE_STAGE_TOTAL_COUNT. Values rise by 200
	/// along each row, and each row starts 50 above the row before, so HONOR_POINT[2,3] is 800 and
	/// HONOR_POINT[4,6] is 1500.
	/// </summary>
	public static int[,] HONOR_POINT = new int[5,7]{{100, 300, 500, 700, 900, 1100, 1300},
														 {150, 350, 550, 750, 950, 1150, 1350},
														 {200, 400, 600, 800, 1000, 1200, 1400},
														 {250, 450, 650, 850, 1050, 1250, 1450},
														 {300, 500, 700, 900, 1100, 1300, 1500}};
	/// <summary>
	/// With CHALLANGE_ENEMY_LIST_COUNT at 30, dividing by 7.0 gives about 4.29, so a full list
	/// takes 5 pages once rounded up.
	/// </summary>
	public const float CHALLENGE_NUM_PER_PAGE = 7.0f;

	public const string CHALLENGE_PLAYER_POINT_TEXT = " P";
	public const string CHALLENGE_PLAYER_WINSTREAK_TEXT = "W";
	public const string CHALLENGE_PLAYER_RECORD_VALUE_TEXT = "W";
	public const string CHALLENGE_PLAYER_RECORD_TEXT = "REC.";
	public const int CHALLENGE_TIMER_HOUR = 6;
	public const int HONOR_SAVE_POINT = 10;

	public const float STAGEUI_TW_START_TIMER = 4.0f;
	public const float STAGEUI_TW_STOP_TIMER = 0.0f;

	public const int EXPEDITION_LEAGUE_GOLD = 1000;
	public const int EXPEDITION_INVASION_GOLD = 1000;

	/// <summary>
	/// BUILDING_SPECIAL_STAGE and BUILDING_SPECIAL_FIRST_BUILDING_INDEX are both 12, the same as
	/// STAGE_COUNT.
	/// </summary>
	public const int BUILDING_MAX_LEVEL = 11;
	public const int BUILDING_SPECIAL_STAGE = 12;
	public const string STAGE_LAYER_NAME = "Stage";
	/// <summary>
	/// A Unity layer index, inside the 0 to 31 range Unity allows; for use as a layer mask it has
	/// to be shifted as 1 &lt;&lt; 28.
	/// </summary>
	public const int STAGE_LAYER_INT = 28;
	public const int BUILDING_START_LEVEL = 2;

	public const int BUILDING_LAST_SERVER_INDEX = 10;
	public const int BUILDING_SPECIAL_FIRST_BUILDING_INDEX = 12;

	/// <summary>
	/// Seven zero-based slots from 0 to 6, the same count as ACT_COUNT.
	/// </summary>
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING1 = 0;
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING2 = 1;
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING3 = 2;
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING4 = 3;
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING5 = 4;
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING6 = 5;
	public const int BUILDING_SPECIAL_SERVER_INDEX_BUILDING7 = 6;
	
	public const string LAND_NAME = "collider";
	/// <summary>
	/// CameraSmoothMove.OnClickStage compares the clicked GameObject's name against these seven
	/// strings. Renaming either a scene object or a constant breaks the match, and the click then
	/// picks no stage.
	/// </summary>
	public const string CAMERA_STAGE1  ="Act1 1";
	public const string CAMERA_STAGE2 = "Act2 1";
	public const string CAMERA_STAGE3 = "Act3 1";
	public const string CAMERA_STAGE4 = "Act4 1";
	public const string CAMERA_STAGE5 = "Act5 1";
	public const string CAMERA_STAGE6 = "Act6 1";
	public const string CAMERA_STAGE7 = "Act7 1";
	public const string LAND_DUNGEON = "dungeon";

	/// <summary>
	/// These two counts are the dimensions of BUILLDING_ICON below.
	/// </summary>
	public const int ACT_COUNT = 7;
	public const int STAGE_COUNT = 12;											// 스테이지 숫자


	public const float LEAGUE_MAXTIMER = 300.0f;
	public const float LEAGUE_SHORTTIMER = 1.0f;
	public const float INVASION_FIXED_SHORT_TIME = 10.0f;			//INVASION PIG(원정대)
	public const float INVASION_FIXED_TIME = 180.0f;					//INVASION PIG(원정대)

	/// <summary>
	/// NONE is 0, so a field of this type that has not been assigned reads as NONE.
	/// </summary>
	public enum E_BUILLDING_STATE
	{
		NONE,
		STAGE,
		RESTORE,
		DESTROY,
		INVASION,
		UPGRADING,
		RECAPTURE
	}

	//STAR_PIG_SETTING
	public const int STARPIG_MAXSTAR = 100;
	public const int STARPIG_STARFALL = 174;
	public const float STARPIG_STARRATIO = 15.0f;
	public const int STARPIG_PROVIDE_MAPLEVEL = 88888888;
	//GooglePlay
	public const string APP_ID = "YOUR_GOOGLE_PLAY_APP_ID"; 
	public const string PLATFORM_GOOGLE = "google"; 
	public const string LEADERBOARD = "YOUR_LEADERBOARD_ID";  
	public const string ACHIEVEMENT_CODE_1	= "YOUR_ACHIEVEMENT_ID_1";
	public const string ACHIEVEMENT_CODE_2	= "YOUR_ACHIEVEMENT_ID_2";
	public const string ACHIEVEMENT_CODE_3	= "YOUR_ACHIEVEMENT_ID_3";
	public const string ACHIEVEMENT_CODE_4	= "YOUR_ACHIEVEMENT_ID_4";
	public const string ACHIEVEMENT_CODE_5	= "YOUR_ACHIEVEMENT_ID_5";
	public const string ACHIEVEMENT_CODE_6	= "YOUR_ACHIEVEMENT_ID_6";
	public const string ACHIEVEMENT_CODE_7	= "YOUR_ACHIEVEMENT_ID_7";

	public enum E_CHALLANGE_UNITLIST_FLAG
	{
		CHALLENGE_UNIT,
		CHALLENGE_SUMMON_UNIT,
	}

	/// <summary>
	/// Members take the implicit values 0 to 3 in declaration order, so reordering them changes any
	/// number stored or sent for them.
	/// </summary>
	public enum E_AWAYMATCH
	{
		LEAGUE, 		//PLAYER 
		INVASION, 	//CPU 
		HELP, 			//BOTH
		ATTACK			//BOTH
	}

	/// <summary>
	/// LOSE is 0 and WIN is 1, so a default value reads as LOSE.
	/// </summary>
	public enum E_AWAYMATCH_RESULT
	{
		LOSE,
		WIN				//PLAYER 
	}

	//========
	// BATTLE 
	//========
	public const int BATTLE_TIMER = 90;

	/// <summary>
	/// One day phase plus one night phase adds up to 1080.
	/// </summary>
	public const float DAYNIGHT_TIMER_DAY = 900;
	public const float DAYNIGHT_TIMER_NIGHT = 180;
	/// <summary>
	/// Seven entries, the same count as ACT_COUNT and the number of rows in BUILLDING_ICON.
	/// </summary>
	public static string[] BUILDING_NOCLEAR_ICON = new string[]{	"red", 
														"oranger", 
														"yellow", 
														"green", 
														"blue", 
														"indigo", 
														"violet" };
	/// <summary>
	/// Indexed as [act, stage], both zero-based: [0,11] is "kingdom_castle" and [1,0] is
	/// "forest_entrance". A C# rectangular initializer must give exactly 12 names in each of the 7
	/// rows or it won't compile, so adding a stage means widening every row. "cleared_act" fills
	/// most slots.
	/// </summary>
	public static string[,] BUILLDING_ICON = new string[7, 12] {{ "gard_post",
																	"cleared_act","cleared_act",
																	"trading_post","arena","training_camp",
																	"cleared_act","cleared_act",
																	"prison",
																	"cleared_act","cleared_act",
																	"kingdom_castle"},
																 { "forest_entrance",
																	"cleared_act","gard_post",
																	"cleared_act","cleared_act","beacon_mound",
																	"cleared_act","pagan_temple",
																	"cleared_act",
																	"archive","cleared_act",
																	"world_tree"},
															     { "desert_entrance",
																	"cleared_act","cleared_act",
																	"temple_of_fotune","cleared_act","gard_post",
																	"cleared_act","temple_of_victory",
																	"cleared_act",
																	"gard_post","cleared_act",
																	"oaisis_palace"},
																 { "beach_entrance",
																	"cleared_act","cleared_act",
																	"gard_post","cleared_act","cleared_act",
																	"gard_post", "cleared_act",
																	"temple_of_wind",
																	"cleared_act","cleared_act",
																	"luna_fortress"},
														    	 { "volcano_entrance",
																	"cleared_act","cleared_act",
																	"temple_of_lighting","cleared_act","cleared_act",
																	"gard_post","cleared_act",
																	"cleared_act",
																	"gard_post","cleared_act",
																	"magma_castle"},
																 { "highland_entrance",
																	"cleared_act","temple_of_life",
																	"gard_post","cleared_act","cleared_act",
																	"gard_post","cleared_act",
																	"temple_of_ice",
																	"cleared_act","cleared_act",
																	"highland_fortress"},
													             { "valley_entrance",
																	"cleared_act","pagan_temple_2",
																	"cleared_act","gard_post","cleared_act",
																	"cleared_act","gard_post",
																	"cleared_act",
																	"cleared_act","cleared_act",
																	"castle_of_mist"}};

	/// <summary>
	/// Entries have the form "act_stage", with stage numbers up to 12. There are exactly three per
	/// act across all seven acts (21 in total), and each act's last entry is "_12". Lookups must
	/// match the exact text, for example "2_4" and not "02_04".
	/// </summary>
	public static string[] BUILDING_CAN_UPGRADE = new string[21]{"1_7", "1_10", "1_12", "2_4" , "2_9", "2_12", "3_6", "3_10", "3_12", "4_4", "4_7", "4_12", "5_6", "5_9", "5_12", "6_6", "6_8", "6_12", "7_5", "7_9", "7_12"};

	/// <summary>
	/// One dungeon name per act, seven in all, each with the prefix "D-".
	/// </summary>
	public static string[] LAND_DUNGEON_ARRAY = new string[7]{	"D-forest_fortress",
																		"D-illution_lake",
																		"D-golden_valley",
																		"D-coastal_cave",
																		"D-magma_forge",
																		"D-frozen_castle",
																		"D-pumpkin_cabin"};

	public const float KEY_TIME = 180;							//Item(key) 3분기본

	/// <summary>
	/// 86400 is 24 × 60 × 60, one day when counted in seconds. It is declared as double, unlike the
	/// float timers above.
	/// </summary>
	public const double GUARDSCROLL_TIMER = 86400;		//Guard Scroll Timer

	/// <summary>
	/// Coupons are split into separate arrays by occasion, so checking a code against every coupon
	/// means scanning each array in turn.
	/// </summary>
	public static string[] UNITY_COUPON_PRE_ORDER = new string[] {"XXXX-XXXX-XXXX-0001", "XXXX-XXXX-XXXX-0002","XXXX-XXXX-XXXX-0003", "XXXX-XXXX-XXXX-0004", "XXXX-XXXX-XXXX-0005"};
	public static string[] UNITY_COUPON_TOP_TEN = new string[] {"XXXX-XXXX-XXXX-0006"};

	public static string[] UNITY_COUPON_TMON_DAY1 = new string[] {"XXXX-XXXX-XXXX-0007", "XXXX-XXXX-XXXX-0008"};
	public static string[] UNITY_COUPON_TMON_DAY2 = new string[] {"XXXX-XXXX-XXXX-0009", "XXXX-XXXX-XXXX-0010"};
	public static string[] UNITY_COUPON_TMON_DAY3 = new string[] {"XXXX-XXXX-XXXX-0011", "XXXX-XXXX-XXXX-0012"};

	public static string[] UNITY_COUPON_PROMOTION1 = new string[] {"XXXX-XXXX-XXXX-0013", "XXXX-XXXX-XXXX-0014", "XXXX-XXXX-XXXX-0015", "XXXX-XXXX-XXXX-0016", "XXXX-XXXX-XXXX-0017"};
	public static string[] UNITY_COUPON_PROMOTION2 = new string[] {"XXXX-XXXX-XXXX-0018", "XXXX-XXXX-XXXX-0019", "XXXX-XXXX-XXXX-0020", "XXXX-XXXX-XXXX-0021", "XXXX-XXXX-XXXX-0022"};

	public static string[] UNITY_COUPON_GAME_EVENT1 = new string[] {"XXXX-XXXX-XXXX-0023", "XXXX-XXXX-XXXX-0024", "XXXX-XXXX-XXXX-0025", "XXXX-XXXX-XXXX-0026", "XXXX-XXXX-XXXX-0027"};
	public static string[] UNITY_COUPON_GAME_EVENT2 = new string[] {"XXXX-XXXX-XXXX-0028", "XXXX-XXXX-XXXX-0029", "XXXX-XXXX-XXXX-0030", "XXXX-XXXX-XXXX-0031", "XXXX-XXXX-XXXX-0032"};

	/// <summary>
	/// Honor items start with twice the durability of ordinary items, 100 against 50.
	/// </summary>
	public const int HONOR_ITEM_DURABILITY = 100;
	public const int ITEM_DURABILITY = 50;
}
