
/// <summary>
/// Request codes of the builders in MDNetwork.SaveDataRequests.cs, which add them to the request without a cast, so they
/// are plain ints. Each is the ESendCodes value of the same request.
/// </summary>
public static class NetPacketKind_LOBBY
{
	/// <summary>
	/// Each constant copies its ESendCodes member at compile time, so renumbering ESendCodes
	/// changes these values with it. Most requests come as a GET/SAVE pair: one code loads a piece
	/// of data and the other saves the same data.
	/// </summary>
	public const int NETPACKET_SAVE_PARTYSLOT				= (int)ESendCodes.ESC_PARTYSLOT_SAVE;
	public const int NETPACKET_GET_STORESLOT				= (int)ESendCodes.ESC_GET_STORE_SLOT;
	public const int NETPACKET_STORE_BUYSLOT				= (int)ESendCodes.ESC_STOREBUYSLOT;
	public const int NETPACKET_GET_ESSENCE					= (int)ESendCodes.ESC_ESSENCE_LOAD;
	public const int NETPACKET_SAVE_ESSENCE					= (int)ESendCodes.ESC_ESSENCE_SAVE;
	public const int NETPACKET_GET_TUTORIAL					= (int)ESendCodes.ESC_TUT_LOAD;
	public const int NETPACKET_SAVE_TUTORIAL				= (int)ESendCodes.ESC_TUT_SAVE;
	public const int NETPACKET_GET_TUTORIALNOTICE			= (int)ESendCodes.ESC_TUTNOTICE_LOAD;
	public const int NETPACKET_SAVE_TUTORIALNOTICE			= (int)ESendCodes.ESC_TUTNOTICE_SAVE;
	public const int NETPACKET_GET_EXAMNOTICE				= (int)ESendCodes.ESC_EXAMNOTICE_LOAD;
	public const int NETPACKET_SAVE_EXAMNOTICE				= (int)ESendCodes.ESC_EXAMNOTICE_SAVE;
	public const int NETPACKET_GET_WORKDONENOTICE			= (int)ESendCodes.ESC_WRKDNENOTICE_LOAD;
	public const int NETPACKET_SAVE_WORKDONENOTICE			= (int)ESendCodes.ESC_WRKDNENOTICE_SAVE;
	public const int NETPACKET_GET_LASTREALDATE				= (int)ESendCodes.ESC_LASTREALDATE_LOAD;
	/// <summary>
	/// NETPACHET_SAVE_LASTREALDATE is the save half of the NETPACKET_GET_LASTREALDATE pair. Code
	/// that uses it must spell it exactly this way.
	/// </summary>
	public const int NETPACHET_SAVE_LASTREALDATE			= (int)ESendCodes.ESC_LASTREALDATE_SAVE;
	/// <summary>
	/// This code has no save counterpart in the class, unlike the load/save pairs around it.
	/// </summary>
	public const int NETPACKET_GET_CANRECIVE_DAILYREWARD	= (int)ESendCodes.ESC_RECIVE_DAILYREWARD;
	public const int NETPACKET_GET_GOLD						= (int)ESendCodes.ESC_GOLD_LOAD;
	/// <summary>
	/// Cash has two separate write codes: NETPACKET_LOBBY_ADD_CASH maps to ESC_CASH_ADD and
	/// NETPACKET_SAVE_CASH maps to ESC_CASH_SAVE, so adding cash and saving it are different
	/// requests.
	/// </summary>
	public const int NETPACKET_LOBBY_ADD_CASH				= (int)ESendCodes.ESC_CASH_ADD;
	public const int NETPACKET_SAVE_CASH					= (int)ESendCodes.ESC_CASH_SAVE;
	public const int NETPACKET_SAVE_GOLD					= (int)ESendCodes.ESC_GOLD_SAVE;
	public const int NETPACKET_GET_TAXCOLLECTION			= (int)ESendCodes.ESC_TAXCOLLECTION_LOAD;
	public const int NETPACKET_SAVE_TAXCOLLECTION			= (int)ESendCodes.ESC_TAXCOLLECTION_SAVE;
	public const int NETPACKET_GET_PARTYWORK				= (int)ESendCodes.ESC_PARTYWRK_LOAD;
	public const int NETPACKET_SAVE_PARTYWORK				= (int)ESendCodes.ESC_PARTYWRK_SAVE;
	public const int NETPACKET_GET_UNITCOMADATAS			= (int)ESendCodes.ESC_UNITCOMA_LOAD;
	public const int NETPACKET_SAVE_UNITCOMADATAS			= (int)ESendCodes.ESC_UNITCOMA_SAVE;
	public const int NETPACKET_GET_DAYTIME					= (int)ESendCodes.ESC_DAYTIME_LOAD;
	public const int NETPACKET_SAVE_DAYTIME_SECONDS			= (int)ESendCodes.ESC_DAYTIME_SAVE;
	public const int NETPACKET_GET_STAGESTATE				= (int)ESendCodes.ESC_STAGESTATE_LOAD;
	public const int NETPACKET_SAVE_STAGESTATE				= (int)ESendCodes.ESC_STAGESTATE_SAVE;
	/// <summary>
	/// The _EX stage-state pair maps to its own ESC_STAGESTATE_*_EX codes, which are separate from
	/// the plain stage-state pair above.
	/// </summary>
	public const int NETPACKET_GET_STAGESTATE_EX			= (int)ESendCodes.ESC_STAGESTATE_LOAD_EX;
	public const int NETPACKET_SAVE_STAGESTATE_EX			= (int)ESendCodes.ESC_STAGESTATE_SAVE_EX;
	/// <summary>
	/// NETPACKET_GET_HERO_INVENTORY and NETPACKET_SAVE_UNITINVENTORY form one load/save pair, since
	/// both use the ESC_UNITINV codes even though their names differ.
	/// </summary>
	public const int NETPACKET_GET_HERO_INVENTORY			= (int)ESendCodes.ESC_UNITINV_LOAD;
	public const int NETPACKET_SAVE_UNITINVENTORY			= (int)ESendCodes.ESC_UNITINV_SAVE;
	public const int NETPACKET_GET_TREASUREMAP				= (int)ESendCodes.ESC_TRSRMAP_LOAD;
	public const int NETPACKET_SAVE_TREASUREMAP				= (int)ESendCodes.ESC_TRSRMAP_SAVE;
	/// <summary>
	/// The last three pairs (WRMNGR, HDHNTR and DNGNMSTR) all map to ESC_ACHVMNT_* codes.
	/// </summary>
	public const int NETPACKET_GET_WRMNGR					= (int)ESendCodes.ESC_ACHVMNT_WRMNGR_LOAD;
	public const int NETPACKET_SAVE_WRMNGR					= (int)ESendCodes.ESC_ACHVMNT_WRMNGR_SAVE;
	public const int NETPACKET_GET_HDHNTR					= (int)ESendCodes.ESC_ACHVMNT_HDHNTR_LOAD;
	public const int NETPACKET_SAVE_HDHNTR					= (int)ESendCodes.ESC_ACHVMNT_HDHNTR_SAVE;
	public const int NETPACKET_GET_DNGNMSTR					= (int)ESendCodes.ESC_ACHVMNT_DNGNMSTR_LOAD;
	public const int NETPACKET_SAVE_DNGNMSTR				= (int)ESendCodes.ESC_ACHVMNT_DNGNMSTR_SAVE;
}
