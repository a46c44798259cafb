/// <summary>
/// Defines nine integer-backed enumerations naming skill kinds and skill identities, unit command
/// states, shot kinds, trail fade events, unit search modes, numbered request codes, unit classes
/// and teams. No methods or shared state live here; each member is an int constant, and a member
/// without an explicit value takes the previous member's value plus one. Eight of the nine put an
/// unset or empty member at 0, so a field of those types that is never assigned reads as that
/// member, because an enum's default value is 0. Inserting or reordering members renumbers every
/// implicitly numbered member after them.
/// </summary>
public enum ESkillType
{
	ST_NOTSET = 0,
	
	ST_PASSIVE = 1,		//passive skill
	/// <summary>
	/// Counting restarts from this explicit 3, so ST_EVASION is 4, ST_ATTACKEFFECT 5, ST_AURA 6,
	/// ST_BASEHEAL 7, ST_SECONDARY 8 and ST_CRITATTACK 9; no member holds 2.
	/// </summary>
	ST_BASEATTACK = 3,	//actual attack
	ST_EVASION,
	ST_ATTACKEFFECT,
	ST_AURA,
	ST_BASEHEAL,
	ST_SECONDARY,		//result of base/passive
	ST_CRITATTACK,		//critical attack
}

/// <summary>
/// Only SI_NOTSET is set explicitly, so each skill's number is its position in the list: SI_SWORD
/// is 1, SI_BLOCK 10, SI_HEAL 27, SI_BIG 33 and SI_GHOSTSPAWN 79. The group comments inside have no
/// effect on numbering, and inserting a name anywhere shifts every later skill up by one.
/// </summary>
public enum ESkillID
{
	SI_NOTSET = 0,
	
	//basic attack
	SI_SWORD,
	SI_KNOCKBACK,
	SI_BOW,
	SI_DEADLYSWING,
	SI_DRAGONSWORD,
	SI_BASTARDSWORD,
	SI_RAGE,
	SI_DODGE,
	SI_SWORDDANCE,
	
	//basic defence
	SI_BLOCK,
	SI_CROSSBOW,
	SI_SPEAR,
	SI_FIREBALL,
	SI_CLUB,
	SI_COLUMN,		
	SI_EXPLOSION,
	SI_DAGGER,
	SI_CUTLASS,
	SI_MACE,
	SI_POISONARROW,
	SI_SHIELDABSORB,
	SI_IRONWALL,
	SI_MAGICSHIELD,
	SI_SHIELDAURA,
	SI_SMASH,
	SI_SHIELDDASH,
	
	//healing
	SI_HEAL,		
	SI_GREATERHEAL,
	SI_MASSHEAL,
	SI_RESURRECTION,
	SI_CURE,
	SI_FIREWALL,
	
	//class change
	SI_BIG,			//goliath
	SI_BIGGER,
	SI_BIGGEST,
	
	SI_STAFF,		//elementalist
	SI_HORSE,		//knight
	SI_LANCE,
	SI_JAVELIN,
	SI_LONGBOW,
	SI_HORSEARMOR,
	SI_LONGSPEAR,
	
	SI_STEALTH,		//rogue
	SI_SHURIKENSTORM,
	SI_STONESKIN,	//defender
	SI_WATERPILLAR,
	SI_IMPREGNABLE,
	SI_THUNDER,
	SI_SNIPING,		//archer
	SI_METEORSTRIKE,
	SI_PENETRATIONARROW,
	SI_GIANTSWING,
	SI_TREE,		//mage
	SI_SCIMITAR,	//swordsman
	SI_POWERSWING,
	SI_TWINJAVELIN,		//Spearman
	SI_WAND,
	SI_FORESTPROTECTION,
	SI_ENCOURAGEMENT,
	SI_REFLECTION,
	SI_SANDSTORM,
	SI_EARTHQUAKE,
	SI_BLIZZARD,
	
	SI_GUNFIRE,				//new archer skills
	SI_SUPPORTINGFIRE,
	SI_SILENCE,
	
	SI_MAGEKILLER,			//new rogue skills
	SI_TRIPLESTABS,
	
	SI_GRAVITYFIELD,		//new mage skills
	SI_ZEROHOUR,
	SI_BONEARROW,			//new archer skills
	SI_WATERSHIELD,			//new tanker skills
	SI_IGNITION,			//new goliath skills
	SI_HURRICANE,
	SI_EARTHPROTECTION,
	SI_TRANSFORM,
	SI_SELFHEAL,
	SI_POISONCIRCLE,		//new archer's skill
	/// <summary>
	/// As the last member, a skill appended after this one takes 80 without moving any existing
	/// value.
	/// </summary>
	SI_GHOSTSPAWN,			//new archer's skill
}

/// <summary>
/// UCS_NONE is 0 and the rest take 1 through 6 in list order, separating attack commands by ground
/// or target and skill commands by target, ground, direction or no target.
/// </summary>
public enum EUnitCommandState
{
	UCS_NONE = 0,
	UCS_ATTACK_GROUND,
	UCS_ATTACK_TARGET,
	UCS_SKILL_TARGET,
	UCS_SKILL_GROUND,
	UCS_SKILL_DIR,
	UCS_SKILL_NONTARGET,
}

/// <summary>
/// Reuses the member name ST_NOTSET from ESkillType without a clash, because C# scopes enum members
/// to their own type, so each use is written with its type name.
/// </summary>
public enum EShotType
{
	ST_NOTSET = 0,
	
	ST_STRAIGHT,
	ST_ARC,
	ST_ABOVETARGET,
	ST_DIRECTIONAL,
	ST_ARC_AREA,
}

/// <summary>
/// Unlike the other enums here, 0 is a real event, FadeIn, so an unassigned field of this type
/// reads as FadeIn rather than as an unset marker.
/// </summary>
public enum ETrailEventType
{
	FadeIn = 0,
	FadeOut = 1,
}

/// <summary>
/// EUFT_CLOSEST is 1 and EUFT_PRIORITY 2, with 0 for no search mode chosen.
/// </summary>
public enum EUnitFindType
{
	EUFT_NOTSET = 0,
	EUFT_CLOSEST,
	EUFT_PRIORITY,
}

/// <summary>
/// Mixes implicit and explicit numbering, and the trailing number comments only record values, so
/// they have to be kept in step by hand when members move. Each explicit assignment restarts the
/// count, for example ESC_GET_STORE_SLOT = 300 makes ESC_STOREBUYSLOT 301.
/// </summary>
public enum ESendCodes
{
	ESC_NOTSET = 0,
	
	/// <summary>
	/// Counting starts at this 1, so ESC_HANDSHAKE is 4 and ESC_CAMPAIGN_LOAD 5, which matches the
	/// 6 noted on ESC_CAMPAIGN_SAVE.
	/// </summary>
	ESC_CREATEACCOUNT = 1,
	ESC_LOGIN,	
	ESC_LOGOUT,
	ESC_HANDSHAKE,
	
	ESC_CAMPAIGN_LOAD,
	ESC_CAMPAIGN_SAVE,			// 6
	
	ESC_WHOLEIDX_LOAD,
	ESC_ADDNEWUNIT,
	ESC_KEY_LOAD,				// 9
	ESC_KEY_SAVE,
	ESC_KEY_USE,
	ESC_KEY_TIMEREVENT,
	ESC_KEYTIME_LOAD,			// 13
	ESC_KEYTIME_SAVE,
	ESC_INITHAVE_LOAD,			// 15
	ESC_INITHAVE_SAVE,
	ESC_RDYSLOT_LOAD,			// 17
	ESC_RDYSLOT_SAVE,
	ESC_HAVESLOT_LOAD,			// 19
	ESC_HAVESLOT_SAVE,
	ESC_HAVEINV_LOAD,			// 21
	ESC_HAVEINV_SAVE,
	ESC_INV_LOAD,				// 23
	ESC_INV_SAVE,
	ESC_PARTYSLOT_LOAD,			// 25
	ESC_PARTYSLOT_SAVE,
	ESC_ESSENCE_LOAD,			// 27
	ESC_ESSENCE_SAVE,
	ESC_TUT_LOAD,				// 29
	ESC_TUT_SAVE,
	ESC_TUTNOTICE_LOAD,			// 31
	ESC_TUTNOTICE_SAVE,
	ESC_EXAMNOTICE_LOAD,		// 33
	ESC_EXAMNOTICE_SAVE,
	ESC_WRKDNENOTICE_LOAD,		// 35
	ESC_WRKDNENOTICE_SAVE,
	ESC_LASTREALDATE_LOAD,		// 37
	ESC_LASTREALDATE_SAVE,
	ESC_GOLD_LOAD,				// 39
	ESC_GOLD_SAVE,
	ESC_PARTYWRK_LOAD,			// 41
	ESC_PARTYWRK_SAVE,
	ESC_UNITCOMA_LOAD,			// 43	
	ESC_UNITCOMA_SAVE,
	ESC_DAYTIME_LOAD,			// 45
	ESC_DAYTIME_SAVE,
	ESC_STAGESTATE_LOAD,		// 47
	ESC_STAGESTATE_SAVE,
	ESC_UNITINV_LOAD,			// 49
	ESC_UNITINV_SAVE,
    ESC_TRSRMAP_LOAD,			// 51
    ESC_TRSRMAP_SAVE,
   	ESC_ACHVMNT_LOAD,			// 53
    ESC_ACHVMNT_SAVE,
    ESC_GRDNEXP_LOAD,			// 55
    ESC_GRDNEXP_SAVE,
    ESC_MYPVPDATA_LOAD,			// 57
    ESC_PVPRESULT_SAVE,
    ESC_PVPOPP_LOAD,			// 59
    ESC_INVSNOPP_LOAD,
    ESC_OPPUNITINV_LOAD,		// 61
    ESC_FRIENDLIST_LOAD,
    ESC_FRIENDSEARCH,			// 63
    ESC_INVITEFRIEND,
    ESC_GETINVITES,				// 65
    ESC_INVITEACCEPT,
    ESC_INVITEREJECT, 			// 67
    ESC_REMOVEFRIEND,
    ESC_BANDIT_LOAD,			// 69
    ESC_BANDIT_SAVE,
   	ESC_ACCOUNTRESET,			// 71
   	ESC_SENDGIFT,				// 72
   	ESC_GETMYGIFTS,				// 73
   	ESC_OPENGIFT,				// 74
   	ESC_OPENALLGIFT,			// 75
   	ESC_GETRCMNDFRIENDS,		// 76
   	ESC_GETSUMMONFRIENDS,		// 77
   	ESC_SUMMONEDFRIEND,			// 78
   	ESC_CANINVITE,				// 79
   	ESC_HAVEINVITES,			// 80
   	ESC_HAVEGIFTS,				// 81
   	ESC_PING,					// 82
	
	/// <summary>
	/// The pairs from here alternate load then save, so each _LOAD is odd and its _SAVE the next
	/// even number, running from 83 and 84 up to 159 and 160.
	/// </summary>
	ESC_ACHVMNT_WRMNGR_LOAD,	// 83
   	ESC_ACHVMNT_WRMNGR_SAVE,	// 84
   	ESC_ACHVMNT_HDHNTR_LOAD,	// 85
   	ESC_ACHVMNT_HDHNTR_SAVE,	// 86
   	ESC_ACHVMNT_DNGNMSTR_LOAD,	// 87
   	ESC_ACHVMNT_DNGNMSTR_SAVE,	// 88
   	ESC_ACHVMNT_MXMSTR_LOAD,	// 89
   	ESC_ACHVMNT_MXMSTR_SAVE,	// 90
   	ESC_ACHVMNT_MSTOSPRSN_LOAD,	// 91
   	ESC_ACHVMNT_MSTOSPRSN_SAVE,	// 92
   	ESC_ACHVMNT_GDFEXM_LOAD,	// 93	
   	ESC_ACHVMNT_GDFEXM_SAVE,	// 94
   	ESC_ACHVMNT_MSTFLR_LOAD,	// 95
   	ESC_ACHVMNT_MSTFLR_SAVE,	// 96
   	ESC_ACHVMNT_BKWRM_LOAD,		// 97
   	ESC_ACHVMNT_BKWRM_SAVE,		// 98
   	ESC_ACHVMNT_PRCTCEBG_LOAD,	// 99
   	ESC_ACHVMNT_PRCTCEBG_SAVE,	// 100
   	ESC_ACHVMNT_ADVNTR_LOAD,	// 101
   	ESC_ACHVMNT_ADVNTR_SAVE,	// 102
   	ESC_ACHVMNT_SPNDTHRFT_LOAD,	// 103
   	ESC_ACHVMNT_SPNDTHRFT_SAVE,	// 104
   	ESC_ACHVMNT_TPCEO_LOAD,		// 105
   	ESC_ACHVMNT_TPCEO_SAVE,		// 106
   	ESC_ACHVMNT_CHPN_LOAD,		// 107
   	ESC_ACHVMNT_CHPN_SAVE,		// 108
   	ESC_ACHVMNT_WRLRD_LOAD,		// 109
   	ESC_ACHVMNT_WRLRD_SAVE,		// 110
   	ESC_ACHVMNT_CHLNGR_LOAD,	// 111
   	ESC_ACHVMNT_CHLNGR_SAVE,	// 112
   	ESC_ACHVMNT_ELTKNGHT_LOAD,	// 113
   	ESC_ACHVMNT_ELTKNGHT_SAVE,	// 114
   	ESC_ACHVMNT_UNQKNGHT_LOAD,	// 115
   	ESC_ACHVMNT_UNQKNGHT_SAVE,	// 116
   	ESC_ACHVMNT_EXPKNGHT_LOAD,	// 117
   	ESC_ACHVMNT_EXPKNGHT_SAVE,	// 118
   	ESC_ACHVMNT_CPLTKNGHT_LOAD,	// 119
   	ESC_ACHVMNT_CPLTKNGHT_SAVE,	// 120
   	ESC_ACHVMNT_WCHHNTR_LOAD,	// 121
   	ESC_ACHVMNT_WCHHNTR_SAVE,	// 122
   	ESC_ACHVMNT_ESSADD_LOAD,	// 123
   	ESC_ACHVMNT_ESSADD_SAVE,	// 124
   	ESC_ACHVMNT_BDBSS_LOAD,		// 125
   	ESC_ACHVMNT_BDBSS_SAVE,		// 126
   	ESC_ACHVMNT_SLGHTR_LOAD,	// 127
   	ESC_ACHVMNT_SLGHTR_SAVE,	// 128
   	ESC_ACHVMNT_MNYBG_LOAD,		// 129
   	ESC_ACHVMNT_MNYBG_SAVE,		// 130
   	ESC_ACHVMNT_DVRT_LOAD,		// 131
   	ESC_ACHVMNT_DVRT_SAVE,		// 132
   	ESC_ACHVMNT_DPLMT_LOAD,		// 133
   	ESC_ACHVMNT_DPLMT_SAVE,		// 134
   	ESC_ACHVMNT_GDJ_LOAD,		// 135
   	ESC_ACHVMNT_GDJ_SAVE,		// 136
   	ESC_ACHVMNT_HRTWN_LOAD,		// 137
   	ESC_ACHVMNT_HRTWN_SAVE,		// 138
   	ESC_ACHVMNT_MNFACTN_LOAD,	// 139
   	ESC_ACHVMNT_MNFACTN_SAVE,	// 140
   	ESC_ACHVMNT_MSTRSLDR_LOAD,	// 141
   	ESC_ACHVMNT_MSTRSLDR_SAVE,	// 142
   	ESC_ACHVMNT_MSTRSWRD_LOAD,	// 143
   	ESC_ACHVMNT_MSTRSWRD_SAVE,	// 144
   	ESC_ACHVMNT_MSTRDFNDR_LOAD,	// 145
   	ESC_ACHVMNT_MSTRDFNDR_SAVE,	// 146
   	ESC_ACHVMNT_MSTRMGE_LOAD,	// 147
   	ESC_ACHVMNT_MSTRMGE_SAVE,	// 148
   	ESC_ACHVMNT_MSTRKNGHT_LOAD,	// 149
   	ESC_ACHVMNT_MSTRKNGHT_SAVE,	// 150
   	ESC_ACHVMNT_MSTRRCHR_LOAD,	// 151
   	ESC_ACHVMNT_MSTRRCHR_SAVE,	// 152
   	ESC_ACHVMNT_MSTRGLTH_LOAD,	// 153
   	ESC_ACHVMNT_MSTRGLTH_SAVE,	// 154
   	ESC_ACHVMNT_MSTRSPRMN_LOAD,	// 155
   	ESC_ACHVMNT_MSTRSPRMN_SAVE,	// 156
   	ESC_ACHVMNT_MSTRLMN_LOAD,	// 157
   	ESC_ACHVMNT_MSTRLMN_SAVE,	// 158
   	ESC_ACHVMNT_MSTRRGE_LOAD,	// 159
   	ESC_ACHVMNT_MSTRRGE_SAVE,	// 160
   	
   	ESC_FRIENDCOUNT,			// 161
   	
   	ESC_GETMYRANK,				// 162
   	ESC_GETRANKDATA,			// 163
   	ESC_GETRANKDATAAROUNDME,	// 164
   	
   	ESC_TAXCOLLECTION_LOAD,		// 165
   	ESC_TAXCOLLECTION_SAVE,		// 166
   	
   	ESC_PREVLEAGUETIER_LOAD,	// 167
   	
   	ESC_LEAGUEITEM_ADD,			// 168
   	ESC_LEAGUEITEMS_LOAD,		// 169
   	
   	ESC_CASH_SAVE,				// 170
   	
   	ESC_SERVERGIFTS_GET,		// 171
   	ESC_SERVERGIFTS_ACCEPT,		// 172
   	
   	ESC_MYRECOMMENDCODE_LOAD,	// 173
   	
   	ESC_REDEEMVOUCHER,			// 174
   	
   	ESC_UNITSEARCH,				// 175

   	ESC_STAGERESULT,			// 176
   	ESC_STAGEREWARD_LOAD,		// 177
   	ESC_SEARCH_CHECKCOST,		// 178
   	ESC_SEARCH_RUN,				// 179
   	
   	ESC_STOREBUYKEY,			//180
   	ESC_STOREBUYGOLD,			//181
   	
   	ESC_TEST1,					// 182
   	ESC_TEST2,					// 183
   	
   	ESC_PVPREWARD_LOAD,			// 184
   	
   	ESC_DUNGEONREWARD_LOAD,		// 185
   	
   	ESC_RECIVE_DAILYREWARD,		//186
   	
   	ESC_KEY_ADD,				//187
   	ESC_STAGEINFO_LOAD,			//188
   	ESC_DUNGEONINFO_LOAD,		//189

	ESC_USE_SUMMON,				//190
   	ESC_COUPON_LOAD,			//191

	ESC_bigtalismanCount_ADD,	//192
	ESC_KnightSupportCount_ADD, //193
	ESC_HeroSupportCount_ADD,   //194

	ESC_bigtalismanCount_USE,   //195
	ESC_KnightSupportCount_USE, //196
	ESC_HeroSupportCount_USE,   //197

	ESC_COUPONVOUCHER,		        //198
	/// <summary>
	/// Still implicit: ESC_SALARY_RATIO is 199, ESC_EXAM_RATIO 200 and ESC_WORK_PRICE 201, which
	/// leads to the 202 noted on the next line.
	/// </summary>
	ESC_SALARY_RATIO,			//COUPONESSENCE
	ESC_EXAM_RATIO,				//COUPONTIMER
	ESC_WORK_PRICE,				//COUPONSALARY
    ESC_MACHINE_ESSENCE_RATIO,   //202 COUPONTIMERESSENCE
	ESC_SEARCH_PRICE_LOAD,         //KEY,
	ESC_EXAM_READY,
	ESC_EXAM_RUN_USE_TALISMANCOUPON,
    ESC_GET_STORE_GOLD,         // SG
    ESC_GET_STORE_KEY,          // 207  SK
	ESC_GET_STORE_CASH,			// SP
	ESC_SERVER_MESSAGE,			// SERVER MESSAGE
	ESC_RECOMMENDFRIENDSEARCH,
	ESC_ACCOUNTSETEMAIL,
	ESC_MYPVPWINDATA_LOAD,
	ESC_MYPVPLIST_LOAD,
	ESC_MYINVASIONLIST_LOAD,
	ESC_CASH_ADD,
	ESC_SEARCH_COST,
	/// <summary>
	/// The explicit 217 equals what implicit counting already gives, since ESC_SEARCH_COST above is
	/// 216, so these assignments pin the values without changing them.
	/// </summary>
	ESC_SAVE_EXAM_SUCCESS_UNIT = 217,
	ESC_LOAD_EXAM_SUCCESS_UNIT = 218,

	ESC_RUBY_LOG = 219, // 루비 로그

	ESC_GET_STORE_CASHITEM = 220,

	ESC_STOREBUY_LEAGUETICKET=221,
	
	/// <summary>
	/// Jumps from 221 to 230, and ESC_HALLOFFAME_LOAD skips to 235, so no member takes 222 to 229
	/// or 234, and ESC_CHALLANGEUNITINV_LOAD then follows as 236.
	/// </summary>
	ESC_LEADER_TIERTOPLIST=230,
	ESC_LEADER_MYTOPLIST=231,
	ESC_LEADER_NEARLIST=232,
	ESC_LEADER_WARRIORS=233,
	ESC_HALLOFFAME_LOAD=235,
	
	ESC_CHALLANGEUNITINV_LOAD,	//236

	ESC_GET_STORE_SLOT=300,
	ESC_STOREBUYSLOT,		//301
	ESC_GET_CHALLENG_SLOT,  //302
	ESC_STOREBUYCHALLENG,	//303
	/// <summary>
	/// Set explicitly to 305 after ESC_STOREBUYCHALLENG at 303, leaving 304 without a member;
	/// ESC_STOREBUYINVENTORY follows as 306.
	/// </summary>
	ESC_GET_STORE_INVENTORY=305,  //305
	ESC_STOREBUYINVENTORY,	//306
	
	/// <summary>
	/// Opens the 350 block, so the three members after it are 351, 352 and 353.
	/// </summary>
	ESC_GET_CHALLENGER_LIST=350,  // 챌린져 리스트 받아오기.
	ESC_SAVE_CHALLENGE_RESULT,    // 내전결과저장
	ESC_GET_CHALLENGER_LIST_EX,   // 새로운거
	ESC_SAVE_CHALLENGE_START,     // 내전 시작 결과 저장. 유닛인벤/유닛인벤보낸거 저장.
	
	ESC_HONOR_LOAD=360,			  //honor load
	ESC_HONOR_SAVE=361,			  //honor save
	ESC_GET_HONORITEM=362,		  //honor shop item get
	ESC_STOREBUY_HONORITEM=363,   //honor buy

	ESC_GOLD_SAVE_EX=370,		//gold save EX
	
	ESC_GET_MISSIONTIMER=371,
	ESC_SET_RECOVERTIMER=372,
	ESC_GET_RECOVERTIMER=373,
	
	ESC_SAVE_AWAYMATCH=380,
	ESC_GET_AWAYMATCH=381,

	ESC_GET_BUILDINGCONFIG=390,
	ESC_SET_BUILDTIMER=391,
	ESC_SET_HARVESTTIMER=392,
	ESC_GET_BUILDHARVESTTIMER=393,

	ESC_GET_STORE_BUILDTICKET=394,
	ESC_STOREBUYBUILDTICKET=395,
	ESC_SET_BUILDINGLEVELUP=396,

	ESC_POWERSKILL_LOAD=400,
	ESC_REQ_LEVELUP=401,

	ESC_STARPIGINFO_LOAD=410,
	ESC_STARPIG_ADDSTAR=411,
	ESC_STARPIG_USING=412,

	ESC_NEWCOUPON_LOAD=420,
	ESC_NEWCOUPON_USE=421,

	ESC_TIMEEVENTINFO_LOAD=423,
	ESC_TIMEEVENT_CHECK=424,

	
	ESC_ADDCASH_MARKET=430,

	ESC_LEAGUEUNITINV_LOAD=440,
	
	//boss배틀 통합
	ESC_STAGESTATE_LOAD_EX=450,
	ESC_STAGESTATE_SAVE_EX=451,
	
	ESC_SELLINVENITEM=460,
	
	ESC_NEWCREATEACCOUNT = 800,
	/// <summary>
	/// Counts on from the explicit 800, giving 801 here and 802 for ESC_GETSERVERTIME.
	/// </summary>
	ESC_NEWLOGIN,		//801번
	ESC_GETSERVERTIME,	//802
    /// <summary>
    /// The highest code in the enum, set explicitly to 999 well above the 800 block.
    /// </summary>
    ESC_CLEAR_CAMPAIGN = 999,
}

/// <summary>
/// UC_GOLIATH through UC_BOSS take 1 to 9 in list order, so inserting a class shifts every later
/// one.
/// </summary>
public enum EUnitClass
{
	UC_NOTSET = 0,
	
	UC_GOLIATH,
	UC_KNIGHT,
	UC_SPEARMAN,
	UC_DEFENDER,
	UC_SWORDSMAN,
	UC_ARCHER,
	UC_ROGUE,
	UC_ELEMENTALIST,
	UC_MAGE,
	UC_BOSS,
}

/// <summary>
/// TT_TEAM1 is 1 and TT_TEAM2 is 2, leaving 0 for no team set.
/// </summary>
public enum ETeamType
{
	TT_NOTSET = 0,
	TT_TEAM1,
	TT_TEAM2,
}
