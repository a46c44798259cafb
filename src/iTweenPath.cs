/*
 * Keeps a shared static registry of named node paths and hands out copies of their points,
 * alongside game-wide enums, a delegate type and a test popup. Each iTweenPath adds itself to the
 * registry under its lowercased name when it is enabled. GetPath and GetPathReverse look up a name
 * in the same lowercased form and return new arrays, or log a message and return null when the
 * name is absent. ClearPath empties the registry, and a path enters it again only when its
 * OnEnable runs once more.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marked serializable so Unity can store the index array when this class is used as a field.
/// </summary>
[System.Serializable]
public class ArrayIndexes
{
    public int[] indexes;
}


public class iTweenPath : MonoBehaviour{
	public string pathName			= "";
	public Color pathColor			= Color.cyan;
	/// <summary>
	/// A new component starts with two nodes, both at the origin.
	/// </summary>
	public List<Vector3> nodes		= new List<Vector3>(){Vector3.zero, Vector3.zero};
	public int nodeCount;
	/// <summary>
	/// Shared by every instance and keyed by the lowercased pathName; within this code only
	/// ClearPath removes entries.
	/// </summary>
	public static Dictionary<string, iTweenPath> paths = new Dictionary<string, iTweenPath>();
	public bool initialized			= false;
	public string initialName       = "";

	void OnEnable(){
		// Lowercasing makes names case-insensitive, so "Door" and "door" use the same key; with
		// duplicate names the first component to enable keeps the entry and later ones are not
		// added.
		string realName = pathName.ToLower();
		if(!paths.ContainsKey(realName)){
			paths.Add(realName,this);
		}
	}
	/// <summary>
	/// Unity calls this in the editor while the object is selected; nothing is drawn when the
	/// component is disabled or the list is empty.
	/// </summary>
	void OnDrawGizmosSelected(){//unity editor 支援的 Function
		if(enabled && nodes.Count > 0){
			iTween.DrawPath(nodes.ToArray(), pathColor);
		}
	}
	
	public static Vector3[] GetPath(string requestedName){
		// Uses the same lowercasing as OnEnable, so a request for "Path1" finds a path registered
		// as "path1".
		requestedName = requestedName.ToLower();
		if(paths.ContainsKey(requestedName)){
			// ToArray returns a new array, so callers can change it without altering the stored
			// nodes.
			return paths[requestedName].nodes.ToArray();
		}else{
			Debug.Log("No path with that name exists! Are you sure you wrote it correctly?");
			return null;
		}
	}
	public static Vector3[] GetPathReverse(string requestedName){
		requestedName = requestedName.ToLower();
		if(paths.ContainsKey(requestedName)){
			// The list is copied before Reverse, so the stored nodes keep their order; nodes A, B,
			// C come back as C, B, A.
			List<Vector3> revNodes = new List<Vector3>(paths[requestedName].nodes);
			revNodes.Reverse ();
			return revNodes.ToArray();
		}else{
			Debug.Log("No path with that name exists! Are you sure you wrote it correctly?");
			return null;
		}
	}	
	public static void ClearPath(){
		paths.Clear();
		// After this, only components whose OnEnable runs again are registered.
		paths = new Dictionary<string, iTweenPath>();
	}
}

public enum ChanceCard
{
	none,
	gold_chancecard,
	tax_chancecard,
	salary_chancecard,
	item_chancecard,
	essence_chancecard,
	uniqueUnit_chancecard,
	ruby_chancecard,
	suppress_chancecard,//鎮壓力減少
	treasure_chancecard,	//機關箱子掉寶
	training_chancecard,	//訓練士兵
	study_chancecard,	//學習知識
	defend_chancecard,	//守備守兵
	/// <summary>
	/// Follows the last card kind, so its value is one past gold through defend.
	/// </summary>
	max_chancecard,
}

public enum ChanceCardType
{
	NowApply,	//立即獲得
	HourApply,	//+時間(小時)
	DayApply,	//+時間(天數)
	_3HourApply,	//3小時
}

public enum CharcterTier
{
	NONE,
	TIER1,
	TIER2,
	TIER3,
	TIER4,
}

public enum Courage
{
	None,

	Coward,//怯儒
	Timid,//膽小
	Standard,//一般人
	Brave,//勇敢的
	Heroic,//英勇的

	/// <summary>
	/// None is 0, Coward through Heroic are 1 to 5, and this entry is 6.
	/// </summary>
	Max_Count,		
}

public enum AchivementID
{
	None = 0,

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
}

public enum AchivementReWordType
{
	None,

	Key,
	Gold,
	Cash,
	Essence,
}
public enum BoxType
{
	None,
	WoodBox,
	StoneBox,
	BronzeBox,
	SilverBox,
	GoldBox,
}

public enum BuffUIID{
	/// <summary>
	/// Buffs use values 1 to 24 and debuffs 1001 to 1005, so the two groups sit in separate ranges
	/// around the NOTSET markers 0 and 1000.
	/// </summary>
	None=-1,
	//正貢獻BUFF
	BuffNOTSET			=0,
	IMMUNE				=1,		//【無法選取到】
	STEALTH				=2,		//潛行
	IMPREGNABLE			=3,
	SHIELDAURA			=4,
	FORESTPROTECTION	=5,
	ENCOURAGEMENT		=6,		//鼓舞
	REFLECTION			=7,		//反射
	SWORDFORMATION		=8,
	CAVALRYCHARGE		=9,
	PENTAGRAM			=10,
	DOUBLEPOST			=11,
	TESTUDO				=12,
	PHALANX				=13,
	VORPALBLADE			=14,
	WHITEBLESS			=15,	//【光明禱詞】
	ODINSENCOURAGE		=16,	//奧丁的鼓舞
	DRAGONSPROTECTION	=17,
	LIFEBREATH			=18,
	WINDBLESS			=19,
	INTELIGENCELIGHT	=20,
	WARGODBLESS			=21,
	VALKYRIEBLESS		=22,
	WATERSHIELD			=23,
	EARTHPROTECTION		=24,

	//負貢獻BUFF
	DebuffNOTSET		=1000,
	POISON				=1001,
	BLIZZARD			=1002,
	SILENCE				=1003,	//沉默
	TESTOFICE			=1004,	//冰之試鍊
	IGNITION			=1005	//點火
}

public enum CutsceneType
{
    None = 0,
    Opening = 1,

}


public enum Difficulty{
	easy	= 0,
	normal	= 1,
	hard	= 2,
}

public enum Buytype
{
	None								= 0,
	gameGold							= 1,	//遊戲幣
	CashItem							= 2, 	//商城道具
	RealMoney							= 3, 	//儲值道具
	Key									= 4, 	//鑰匙
	Essence								= 5, 	//濃縮魔力
	Exam_BigTalisman_Coupon				= 6, 	//大護符-兌換卷
	KnightSupport_Coupon				= 7, 	//騎士支援-兌換卷
	HeroSupport_Coupon					= 8, 	//英雄支援-兌換卷
	BuyPartySlot						= 9, 	//新開放一個小隊
	HonorPoint							= 10, 	//勳章
}

public enum AnimEventCallMethodType
{
	CameraBigShakeOn					= 0,
	CameraBigShakeOff					= 1,
	CameraSmallShakeOn					= 2,
	CameraSmallShakeOff					= 3,
}

public enum BaseNoticeID
{
	None = 0,
	//--------------------------------------
	//---地底魔塔NPC對話------START

	//搜尋地下室人員
	Search = 1,
	
	//設施備忘錄
	Machine = 2,
	
	//考試
	Exam = 3,

	//小隊0工作結束
	Party0_WorkDone = 4,
	Party2_WorkDone = 5,
	Party3_WorkDone = 6,
	Party4_WorkDone = 7,
	Party5_WorkDone = 8,

	//任務-1-1
	Quest_1_1 = 9,
	//任務-1-2
	Quest_1_2 = 10,
	//任務-1-3
	Quest_1_3 = 11,

	//探索區居留者
	Event_1 = 12,
	//探索區流浪者
	Event_2 = 13,
	//探索區傭兵營
	Event_3 = 14,
	//探索區尋找中
	Event_4 = 15,
	//探索區獨眼巨人
	Event_5 = 16,
	//探索區野人
	Event_6 = 17,
	//探索區哥布林
	Event_7 = 18,
	//探索區死靈
	Event_8 = 19,
	//探索區人魚
	Event_9 = 20,
	//探索區狼人
	Event_10 = 21,
	//探索區暗精
	Event_11 = 22,
	//探索區蜘蛛
	Event_12 = 23,
	//探索區骷髏
	Event_13 = 24,
	//探索區鼠人
	Event_14 = 25,
	//探索區毒蛇
	Event_15 = 26,
	//探索區哥布林
	Event_16 = 27,
	//探索區死亡
	Event_17 = 28,
	//任務-2-1
	Quest_2_1 = 29,
	//崔娜的房間
	Event_19 = 30,


	//入侵警報:隨機事件
	Invasion = 31,
	//任務-3-1
	Quest_3_1 = 32,
	//任務-4-1
	Quest_4_1 = 33,
	//任務-5-1
	Quest_5_1 = 34,
	//任務-6-1
	Quest_6_1 = 35,
	//任務-7-1
	Quest_7_1 = 36,
	//強盜村
	Bandit = 37,


	//---地底魔塔NPC對話------END
	//--------------------------------------

}

//戰鬥種類
public enum BattleType
{
	None	= 0,
	Stage	= 1,	//舊有的大地圖關卡戰
	Dungeon	= 2,	//副本
}

public enum CouponCode_Result
{
	/// <summary>
	/// Success is 0 and every failure case has a nonzero value.
	/// </summary>
	Success	= 0,
	Fail_CanUsePreOrderOnce = 1,
	Fail_NotExistCode = 2,
	Fail_AlreadyUseCode = 3,	// 該帳號下的兌換碼 使用過
}

public enum ClassSkillDataType
{
	None	= 0,
	Add		= 1,
	Upgrade = 2,
}
public enum BillingSetting
{
	None	= 0,
	Google	= 1,
	SK		= 2,
	LG		= 3,
	IOS		= 4,
}

public enum DayRewardType
{
	None		= 0,
	Gold		= 1,
	Ruby		= 2,
	Item		= 3,
	Essence		= 4,
	Key			= 5,
	Char3Star	= 6,
	Char4Star	= 7,
	KnightSupport	= 8,
	HeroSupport		= 9,
	BigTalisman		= 10,

}

public enum ClassComboID{
	None			= 0,
	SwordFormation	= 1,
	SupportingFire	= 2,
	CavalryCharge	= 3,
	Pentagram		= 4,
	DoublePost		= 5,
	Testudo			= 6,
	Phalanx			= 7,
	VorpalBlade		= 8,
}

/// <summary>
/// A delegate type that takes one int and returns an int.
/// </summary>
public delegate int DelHavestBuildingInex(int _index);

public class TestPopup: MonoBehaviour {
	public int m_addHonor;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Button1(){
		// Passes the player's current honor together with the inspector-set m_addHonor to the
		// network singleton's honor-save request.
		Singleton<MDNetwork>.Instance.WebRequestHonorSave(PlayerData.instance.honor, m_addHonor);
	}
}
