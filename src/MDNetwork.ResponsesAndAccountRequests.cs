/*
 * Half of this handles server replies and half builds requests. Private handlers take a reply
 * already parsed into a Dictionary<string, object>, turn its loosely typed JSON arrays into typed
 * lists, and pass them to callback delegates or to PlayerData. Public WebRequest methods build a
 * JsonParam whose "req" number is the only thing telling the requests apart, add the session token
 * and client version, and queue it with pushWebRequest. Account creation and login go to
 * ACCOUNT_SERVER_URL, and most in-game requests go to APP_SERVER_URL. Two coroutines delay the
 * new-style login and the gift fetch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public partial class MDNetwork : Singleton<MDNetwork>
{
	/// <summary>
	/// Coroutine that must be started with StartCoroutine. It waits one second of scaled game time,
	/// so a Time.timeScale of 0 holds it forever, then logs in with the stored UID, the platform
	/// fixed to "google" and the client version held by MobileCreateAccount.
	/// </summary>
	IEnumerator LoginNewStart()
	{
		yield return new WaitForSeconds (1.0f);
		// PlayerData.instance.UID is read after the wait, not when the coroutine starts, so a UID
		// set during that second is the one sent.
		WebRequestNewLogin (PlayerData.instance.UID, "google", Singleton<MobileCreateAccount>.Instance.m_currentClientVersion);
	}

	/// <summary>
	/// Coroutine that waits five seconds of scaled time before asking the server for gifts. It only
	/// queues the request, and the reply is handled elsewhere.
	/// </summary>
	IEnumerator GetGiftRequest()
	{
		yield return new WaitForSeconds (5.0f);
		
		WebRequestGetServerGifts ();
	}

	/// <summary>
	/// Flattens the configuration reply into typed lists and scalars, then hands them all to
	/// CallbackBuildConfiguration in one call. Each array key is read with JsonGetObjToList and
	/// each element goes through Convert.ToInt32. For example, "buildtime":[60,120] becomes
	/// ConfigBuildingTime [60,120]. A double element is rounded to even, so 2.5 becomes 2 and 3.5
	/// becomes 4.
	/// </summary>
	void BuildConfgValue(Dictionary<string, object> configvalues){
		
		List<int> ConfigBuildingTime = new List<int>();
		List<int> ConfigBuildingCost = new List<int>();
		
		int ConfigBuildingKeyTime;
		List<int> ConfigBuildingKeyCount = new List<int>();
		
		int ConfigESSENCE_FireTime;
		List<int> ConfigESSENCE_FireCount = new List<int>();
		
		int ConfigHonoTime;
		List<int> ConfigHonoCount = new List<int>();
		
		List<int> ConfigTrainingRate = new List<int>();
		
		int ConfigItemTime;
		List<string> ConfigItemCount = new List<string>();
		
		List<int> ConfigInvasionRate = new List<int>();
		List<int> ConfigStarRate = new List<int>();
		
		List<int> ConfigNormalTime = new List<int>();
		List<int> ConfigNormalCost = new List<int>();
		List<int> ConfigNormalTaxRate = new List<int>();
		
		
		// The JSON key "buildtime" is shared with BuildingInfomation, but there it is read with
		// JsonGetList and unboxed as long.
		List<object> listBuidlingTime = JsonGetObjToList (configvalues, "buildtime");
		foreach ( object item in listBuidlingTime) {
			
			ConfigBuildingTime.Add( Convert.ToInt32(item) );
			
		}
		
		List<object> listBuidlingCost = JsonGetObjToList (configvalues, "buildcost");
		foreach ( object item in listBuidlingCost) {
			
			ConfigBuildingCost.Add( Convert.ToInt32(item) );
		}
		
		// Each timed resource is a pair: a single int period read with JsonGetInt, plus a list of
		// counts from the matching array key.
		ConfigBuildingKeyTime = JsonGetInt (configvalues, "keytime");
		List<object> listBuidlingTime_Key = JsonGetObjToList (configvalues, "key");
		foreach ( object item in listBuidlingTime_Key) {
			
			ConfigBuildingKeyCount.Add( Convert.ToInt32(item) );
		}
		
		// The key spellings "enssensetime" and "essense" must match the server exactly, or the
		// lookup finds nothing.
		ConfigESSENCE_FireTime = JsonGetInt (configvalues, "enssensetime");
		List<object> listFireTime_Essence = JsonGetObjToList (configvalues, "essense");
		foreach ( object item in listFireTime_Essence) {
			
			ConfigESSENCE_FireCount.Add( Convert.ToInt32(item) );
		}
		
		ConfigHonoTime = JsonGetInt (configvalues, "honortime");
		List<object> listHonoTime_Honor = JsonGetObjToList (configvalues, "honor");
		foreach ( object item in listHonoTime_Honor) {
			
			ConfigHonoCount.Add( Convert.ToInt32(item) );
		}
		
		
		List<object> listTrainingRate_Training = JsonGetObjToList (configvalues, "trainrate");
		foreach ( object item in listTrainingRate_Training) {
			
			ConfigTrainingRate.Add( Convert.ToInt32(item) );
			
		}
		
		ConfigItemTime = JsonGetInt (configvalues, "itemtime");
		// Unlike every other array here, the item rates are kept as strings through
		// Convert.ToString, so the callback gets List<string> and parses them itself.
		List<object> listItemTime_ItemDropRate = JsonGetObjToList (configvalues, "itemrate");
		foreach ( object item in listItemTime_ItemDropRate) {
			
			ConfigItemCount.Add( Convert.ToString(item) );
		}
		
		List<object> listInvasionRate= JsonGetObjToList (configvalues, "invasionrate");
		foreach ( object item in listInvasionRate) {
			
			ConfigInvasionRate.Add( Convert.ToInt32(item) );
			
		}
		
		
		List<object> listStarRate= JsonGetObjToList (configvalues, "starrate");
		foreach ( object item in listStarRate) {
			
			ConfigStarRate.Add( Convert.ToInt32(item) );
			
		}
		
		// The normal-building lists come from separate keys from the ones used for buildtime and
		// buildcost, so the two sets can differ in length.
		List<object> listNormalTime= JsonGetObjToList (configvalues, "normalbuildtime");
		foreach ( object item in listNormalTime) {
			
			ConfigNormalTime.Add( Convert.ToInt32(item) );
			
		}
		
		List<object> listNormalCost= JsonGetObjToList (configvalues, "normalbuildcost");
		foreach ( object item in listNormalCost) {
			
			ConfigNormalCost.Add( Convert.ToInt32(item) );
			
		}
		
		
		List<object> listNormalTaxRate= JsonGetObjToList (configvalues, "normaltaxrate");
		foreach ( object item in listNormalTaxRate) {
			
			ConfigNormalTaxRate.Add( Convert.ToInt32(item) );
			
		}
		
		// Arguments are positional and must follow the delegate's parameter order. Swapping two
		// List<int> arguments compiles but delivers the wrong data.
		CallbackBuildConfiguration(
			ConfigBuildingTime,
			ConfigBuildingCost,
			
			ConfigBuildingKeyTime,
			ConfigBuildingKeyCount,

			ConfigESSENCE_FireTime,
			ConfigESSENCE_FireCount,

			ConfigHonoTime,
			ConfigHonoCount,

			ConfigTrainingRate,

			ConfigItemTime,
			ConfigItemCount,
			ConfigInvasionRate,

			ConfigStarRate,

			ConfigNormalTime,
			ConfigNormalCost,
			ConfigNormalTaxRate	

			);
		
	}

	//210202 수정 건물 정보 받아오기
	void BuildingInfomation(Dictionary<string, object> _dic){
		// Builds three parallel lists in which index i describes the same building. The server is
		// expected to send the arrays in matching order and length.
		List<int> BuildingLevel = new List<int> ();
		List<long> BuildingTime = new List<long> ();
		List<long> HarvestTime = new List<long>();

		List<object> bdLev = JsonGetList (_dic, "buildinglevel");
		foreach(object  item in bdLev){
			BuildingLevel.Add(Convert.ToInt32( item));
		}
		List<object> bdTime= JsonGetList (_dic, "buildtime");
		foreach(object item in bdTime){
			// The (long) cast unboxes, so each element must already be a boxed long. This differs
			// from the Convert.ToInt32 used for levels, which accepts any numeric type.
			BuildingTime.Add((long)item);
		}
		List<object> hvTime = JsonGetList (_dic, "harvesttime");
		foreach(object item in hvTime){
			HarvestTime.Add((long)item);
		}

		// Both subscribers receive the same three List instances, so changing a list in one
		// handler is seen by the other. Each delegate is skipped when nothing is attached.
		if (CallbackBuildingInfomation != null) {
			CallbackBuildingInfomation (
				
				BuildingLevel, BuildingTime, HarvestTime
			);
		}
		if (CAllbackBuildingInfomationForPlayerData != null) {
			CAllbackBuildingInfomationForPlayerData (
				
				BuildingLevel, BuildingTime, HarvestTime
			);
		}

	}

	//210201 수정 명예포인트 서버에서 받아오는 함수 추가
	void HonorLoad(Dictionary<string, object> dict){
		// The value is stored in PlayerData first, so HonorPointLoad and anything it triggers
		// already see the updated honor.
		int HonorPoint = JsonGetInt(dict, "honor_point");
		PlayerData.instance.honor = HonorPoint;
		HonorPointLoad(HonorPoint);
	}
	//210201 수정 명예포인트 서버에 저장하는 함수 추가
	void HonorPointSave(Dictionary<string, object> dict){
		// The reply's contents are not read; receiving it just triggers HonorSave.
		HonorSave ();
	}
	//210203 수정 보석으로 도전 구매했을 때 처리하는 함수 추가
	void StoreBuyChallenge(Dictionary<string, object> dict){
		
		// A null reply still calls the callback, passing 0 as the cash value, so the UI waiting on
		// the purchase always gets an answer.
		if (dict != null) {
			int ResultCash = JsonGetInt(dict, "newCash");
			CallbackChallengeModeCashResult (ResultCash);
		} else {
			CallbackChallengeModeCashResult (0);
		}
		

	}
    //210129推加 依次获得上位20名玩家列表
    void LeaderTierTopList(Dictionary<string, object> dict)
    {
        // The top-tier rows are nested as dict.leaderList.rows. HallOfFame reads its rows from a
        // top-level "list" key instead.
        Dictionary<string, object> leaderlist = JsonGetObjToDic(dict, "leaderList");
        List<object> tabelRows = JsonGetObjToList(leaderlist, "rows");
        TierTopList(tabelRows);
    }
    //210130推加 获得名人堂表
    void HallOfFame(Dictionary<string, object> dict)
    {
        // Rows are passed through without conversion, so HallOfHonor gets raw JSON row objects.
        List<object> tabelRows = JsonGetList(dict, "list");
        HallOfHonor(tabelRows);
    }
	//210130推加 获取近邻玩家列表(包括自己的数据)
    void LeaderNearList(Dictionary<string, object> dict)
    {
        // Same nesting as LeaderTierTopList (leaderList.rows), but the rows go to NearList. Going
        // by the comment above, that list includes the player's own entry.
        Dictionary<string, object> leaderlist = JsonGetObjToDic(dict, "leaderList");
        List<object> tabelRows = JsonGetObjToList(leaderlist, "rows");
        NearList(tabelRows);
    }

	//210130 리더 정보 불러오기 처리
	void LeaderWarriors(Dictionary<string, object> dict){
		// Parses one opponent's equipped units into parallel lists in which index i is one slot
		// across all eleven lists. It also turns the five leagueItems levels into LeagueItem
		// trophies and sends the same data to both the challenge UI and the player unit-info
		// callbacks.
		string oppName = JsonGetString(dict, "oppName");

		List<int> readyIdx = new List<int>();
		List<int> readyslot = new List<int>();
		List<int> readyslotlev = new List<int>();
		List<string> readyslotname = new List<string>();
		List<int> readyslotRarity = new List<int>();
		List<float> readyslotVITAL = new List<float>();
		List<float> readyslotATK = new List<float>();
		List<float> readyslotDEF = new List<float>();
		
		//추가 210316
		List<float> readyslotHP_ADD = new List<float>();
		List<float> readyslotATK_ADD = new List<float>();
		List<float> readyslotDEF_ADD = new List<float>();
		//추가 210316
		
		int guardianID = JsonGetInt(dict, "guardianID");
		// guardianEXP is read as a float, while guardianID above is an int. Both are sent to the
		// callbacks as they are.
		float tamerexp = JsonGetFloat(dict, "guardianEXP");
		List<int> leagueItem = new List<int> ();

		//장착한 유닛 인덱스
		List<object> mywindId = JsonGetList(dict, "readyslotWholeidx");
		foreach (object item in mywindId) {
			// Convert.ToInt32 accepts whatever numeric type the JSON parser produced, so long or
			// double elements both work here.
			readyIdx.Add (Convert.ToInt32 (item));
		}

		List<object> mywind = JsonGetList(dict, "readyslot");
		foreach (object item in mywind) {
			readyslot.Add (Convert.ToInt32 (item));
		}
		
		List<object> mywindlev = JsonGetList(dict, "readyslotlev");
		foreach (object item in mywindlev) {
			readyslotlev.Add (Convert.ToInt32 (item));
		}
		
		List<object> mywindname = JsonGetList(dict, "readyslotname");
		foreach (object item in mywindname) {
			readyslotname.Add (item.ToString());
		}
		
		List<object> mywindrarity = JsonGetList(dict, "readyslotRarity");
		foreach (object item in mywindrarity) {
			readyslotRarity.Add (Convert.ToInt32 (item));
		}
		
		List<object> mywindVITAL = JsonGetList(dict, "readyslotVITAL");
		foreach (object item in mywindVITAL) {
			// Stats are converted through their string form with float.Parse, so both integer and
			// fractional JSON numbers become floats.
			readyslotVITAL.Add (float.Parse(item.ToString()));
		}


		List<object> mywindATK = JsonGetList(dict, "readyslotATK");
		foreach (object item in mywindATK) {
			readyslotATK.Add (float.Parse(item.ToString()));
		}



		List<object> mywindDEF = JsonGetList(dict, "readyslotDEF");
		foreach (object item in mywindDEF) {
			readyslotDEF.Add (float.Parse(item.ToString()));
		}
		
		List<object> mywindHPADD = JsonGetList(dict, "readyslotHP_ADD");
		foreach (object item in mywindHPADD) {
			readyslotHP_ADD.Add (float.Parse(item.ToString()));
		}
		
		List<object> mywindATKADD = JsonGetList(dict, "readyslotATK_ADD");
		foreach (object item in mywindATKADD) {
			readyslotATK_ADD.Add (float.Parse(item.ToString()));
		}
		
		List<object> mywindDEFADD = JsonGetList(dict, "readyslotDEF_ADD");
		foreach (object item in mywindDEFADD) {
			readyslotDEF_ADD.Add (float.Parse(item.ToString()));
		}


		List<object> mywindLeagueItem = JsonGetList(dict, "leagueItems");
		foreach (object item in mywindLeagueItem) {
			// leagueItems must hold at least five entries. Indexes 0 to 4 are read directly below,
			// and each one maps to a fixed LeagueItemID.
			leagueItem.Add (Convert.ToInt32 (item));
        }

        //210225 리더 전리품 아이템 처리
        List<LeagueItem> acquire = new List<LeagueItem>();
        //원정세 증가
        if (leagueItem[0] > 0)
        {
            // A trophy is added only when its level is above zero. For example, leagueItems
            // [2,0,0,1,0] yields MoreTax at level 2 and OrderNecklace at level 1, in that order.
            LeagueItem trophy = new LeagueItem(LeagueItemID.MoreTax);
            trophy.lev = leagueItem[0];
            acquire.Add(trophy);
        }
        //수호자 망토
        if (leagueItem[1] > 0)
        {
            LeagueItem trophy = new LeagueItem(LeagueItemID.OrderCloak);
            trophy.lev = leagueItem[1];
            acquire.Add(trophy);
        }
        //수호자 검
        if (leagueItem[2] > 0)
        {
            LeagueItem trophy = new LeagueItem(LeagueItemID.OrderSwords);
            trophy.lev = leagueItem[2];
            acquire.Add(trophy);
        }
        //수호자 목걸이
        if (leagueItem[3] > 0)
        {
            LeagueItem trophy = new LeagueItem(LeagueItemID.OrderNecklace);
            trophy.lev = leagueItem[3];
            acquire.Add(trophy);
        }
        //추가 열쇠
        if (leagueItem[4] > 0)
        {
            LeagueItem trophy = new LeagueItem(LeagueItemID.MoreKey);
            trophy.lev = leagueItem[4];
            acquire.Add(trophy);
        }

		//210131 수정 리더 정보 메뉴 선택시 UI 갱신하는 함수 추가
		if (CallBackChallengeWarriors != null) {
			
			// Both callbacks get the same list instances and the same acquire list, so neither
			// should change them expecting the other to see the original data.
			CallBackChallengeWarriors (
				oppName, 
				readyIdx,
				readyslot , readyslotlev, readyslotname, readyslotRarity , readyslotVITAL , readyslotATK , readyslotDEF, readyslotHP_ADD, readyslotATK_ADD, readyslotDEF_ADD,
				guardianID, tamerexp, acquire
				
				);
			
		}
        //210130 추가
        if (CallBackPlayerUnitInfo != null)
        {

            CallBackPlayerUnitInfo(
                oppName,
				readyIdx,
                readyslot, readyslotlev, readyslotname, readyslotRarity, readyslotVITAL, readyslotATK, readyslotDEF, readyslotHP_ADD, readyslotATK_ADD, readyslotDEF_ADD,
                guardianID, tamerexp, acquire

                );

        }
	}
	
	//210131 수정 도전자 리스트 요청 결과 받을 콜백 함수를 위해 추가 
    //210129 수정 도전자 리스트를 부르는데 1000위 까지유저리스트를 가져오게됨 시간낭비 -> 20위만 하고 부르게 수정
	void GetChallengerList(Dictionary<string, object> dict){
		
		// tabelRows starts empty but is always replaced by the rows found under
		// challengerList.rows.
		Dictionary<string, object> leaderlist;
		List<object> tabelRows = new List<object>();

		
		leaderlist= JsonGetObjToDic (dict, "challengerList");
		tabelRows	= JsonGetObjToList(leaderlist, "rows");
		
		
		// CallbackGetChallengerList is invoked directly with the rows, unlike the null-checked
		// delegates elsewhere in this class.
		CallbackGetChallengerList (tabelRows);
		
	}
    //210131 서버 on_moon_timer시 리더결투 토너먼트게임 보상을 계산중으로 서버에서 응답이 없을때 처리한다.
    void GetChallengerListTimeOut(Dictionary<string, object> dict) {
        // Reports an empty challenger list through the same callback as a normal reply, so the UI
        // can leave its waiting state when the server does not answer.
        List<object> tabelRows = new List<object>();
        CallbackGetChallengerList(tabelRows);
    }

    //210131 수정 도전 결과(승패)를 서버에 저장하기 위해 추가
	void GetSaveChallengeResult(Dictionary<string, object> dict){
		// The four counters are read by their key names as the server spells them, "rewordcount"
		// included, and passed on in this order.
		int ChallengeReword = JsonGetInt(dict, "rewordcount");
		int ChallengePoint = JsonGetInt(dict, "winpoint");
		int WinCount = JsonGetInt(dict, "wincount");
		int MaxWinCount = JsonGetInt(dict, "maxwincount");

		if( CallbackSaveChallengeResult != null ) {
			CallbackSaveChallengeResult( ChallengeReword,  ChallengePoint,
				WinCount,  MaxWinCount);
		}
		
	}
	
	


	public void WebRequestSendTest1()
	{
		// Builds a bare request carrying only req 182, with no session or version, and sends it to
		// the account server.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 182);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);
	}

	public void WebRequestSendTest2()
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 183);
		
		// Unlike the other senders, this one posts to a URL literal written into the method
		// instead of the ACCOUNT_SERVER_URL or APP_SERVER_URL constants.
		pushWebRequest ("http://203.0.113.10/minidom_testing_2.0/minidom_appserver/appserver.php", param);
	}



	/// <summary>
	/// Older account creation (req 1) identified by nickname and password. It also sends Unity's
	/// SystemInfo.deviceUniqueIdentifier so the server can tie the account to the device.
	/// </summary>
	public void WebRequestCreateAccount(string username, string password)
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 1);
		JsonAdd (param, "nickname", username);
		JsonAdd (param, "password", password);
		JsonAdd (param, "deviceID", SystemInfo.deviceUniqueIdentifier);
		JsonAdd (param, "version", version);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);
	}
	//210224 add 리뉴얼된 함수
	public void WebRequestNewCreateAccount(string _username, string _uid, string _platform, string _email)
	{
		// Newer account creation (req 800) keyed by UID and platform rather than a password. The
		// field names are capitalised, unlike the older requests, and must match what the server
		// expects.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 800);
		JsonAdd (param, "NickName", _username);
		JsonAdd (param, "UID", _uid);
		JsonAdd (param, "Platform", _platform);
		JsonAdd (param, "EMail", _email);
		JsonAdd (param, "version", version);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);

	}

	public void WebRequestSetEmail(string username, string email)
	{
		// Sets the email for a nickname (req 211) and sends the device identifier with it, like
		// account creation.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 211);
		JsonAdd (param, "nickname", username);
		JsonAdd (param, "email", email);
		JsonAdd (param, "deviceID", SystemInfo.deviceUniqueIdentifier);
		JsonAdd (param, "version", version);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);
	}
	
	
	public void WebRequestLogin(string username, string password, string guid)
	{
		JsonParam param = JsonCreate ();
		
		// Login sends the session token under "sessiontoken", while app-server requests send it
		// under "session".
		JsonAdd (param, "req", 2);
		JsonAdd (param, "nickname", username);
		JsonAdd (param, "password", password);
		JsonAdd (param, "guid", guid);
		JsonAdd (param, "sessiontoken", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);
	}




	//210502 수정
	public void WebRequestNewLogin(string _uid, string _platform, string _clientVer)
	{
		// UID and platform login (req 801), the request LoginNewStart sends after its delay. It
		// adds the client version so the server can compare it with its own.
		JsonParam param = JsonCreate ();

		JsonAdd (param, "req", 801);
		JsonAdd (param, "UID", _uid);
		JsonAdd (param, "Platform", _platform);
		JsonAdd (param, "ClientVersion", _clientVer); //210218 새로 추가
		JsonAdd (param, "sessiontoken", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);
	}
	//210408 add
	public void WebRequestGetCurrentServerTime()
	{
		// Server-time query (req 802). It goes to the account server but uses the "session" key of
		// the app-server requests.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 802);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (ACCOUNT_SERVER_URL, param);
	}

	public void WebRequestLogout(string username, string password, string guid)
	{
		// Logout goes to the app server, not the account server that handled login, and sends both
		// credentials and the session.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 3);
		JsonAdd (param, "nickname", username);
		JsonAdd (param, "password", password);
		JsonAdd (param, "guid", guid);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestHandshakeAppServer(string nickname)
	{
		// Handshake with the app server (req 4), linking the nickname to the current
		// SESSION_TOKEN.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 4);
		JsonAdd (param, "nickname", nickname);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestGetCampaignData()
	{
		// From here on, each app-server request carries at least req, session and version. The Get
		// variants send nothing else, and the matching Save variants add their payload.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 5);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestSaveCampaign(int currentStageidx, int currentDungeonidx, int _difficulty = 0)
	{
		JsonParam param = JsonCreate ();
		
		// bUpdate is always sent as 1, and difficulty falls back to 0 when the caller leaves it
		// out.
		JsonAdd (param, "req", 6);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "currentStageidx", currentStageidx);
		JsonAdd (param, "currentDungeonidx", currentDungeonidx);

		JsonAdd (param, "bUpdate", 1);
		JsonAdd (param, "difficulty", _difficulty);

		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}


	public void WebRequestGetWholeIdx()
	{
		JsonParam param = JsonCreate ();
		
		// Requests the whole-index value by session alone. The reply is handled elsewhere.
		JsonAdd (param, "req", 7);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}
	public void WebRequestAddUnit()
	{
		JsonParam param = JsonCreate ();
		
		// Adds a unit with no parameters, so the server decides what is added.
		JsonAdd (param, "req", 8);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}


	public void WebRequestGetKey()
	{
		JsonParam param = JsonCreate ();
		
		// Fetches the stored key count. WebRequestSaveKey below overwrites it with an absolute
		// value, and WebRequestAddKey sends a relative amount.
		JsonAdd (param, "req", 9);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestSaveKey(int key)
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 10);
		JsonAdd (param, "session", SESSION_TOKEN);
		// Sends the absolute key count, which replaces the stored value.
		JsonAdd (param, "key", key);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}



	public void WebRequestAddKey(int amount)
	{
		JsonParam param = JsonCreate ();
		
		// Sends a relative amount under a different request code (187) from the absolute save.
		JsonAdd (param, "req", 187);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "amount", amount);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestUseKey(int numKeys, int howMany)
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 11);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "numkeys", numKeys);
		JsonAdd (param, "howmany", howMany);
		// The client's max_key is sent with the use request, so the server receives the cap from
		// PlayerData at the moment of sending.
		JsonAdd (param, "maxkey", PlayerData.instance.max_key);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}



	public void WebRequestKeyTimerEvent()
	{
		JsonParam param = JsonCreate ();
		
		// Sends only the session. Whatever the key timer does is decided on the server.
		JsonAdd (param, "req", 12);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}


	public void WebRequestGetKeyTime()
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 13);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}


	public void WebRequestSaveKeyTimeSeconds(float KeyTime_Seconds)
	{
		JsonParam param = JsonCreate ();
		
		// The key timer is sent as a float number of seconds under "KeyTime_Seconds".
		JsonAdd (param, "req", 14);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "KeyTime_Seconds", KeyTime_Seconds);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}



	public void WebRequestGetInitHaveSlot()
	{
		JsonParam param = JsonCreate ();

		JsonAdd (param, "req", 15);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);

		pushWebRequest (APP_SERVER_URL, param);
	}

	/// <summary>
	/// Stores the number of initially owned slots as a single int.
	/// </summary>
	public void WebRequestSaveInitHaveSlot(int initHaveSlot)
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 16);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "initHaveSlot", initHaveSlot);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}



	/// <summary>
	/// Fetches the ready slots. The save request below must send the same set of fields for them to
	/// round-trip.
	/// </summary>
	public void WebRequestGetReadySlot()
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 17);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestSaveReadySlot(int readyslotCount, List<int> readyslotWholeidx, List<int> readyslot, List<int> readyslotrarity, List<int> readyslotlev, List<float> readyslotexp, List<string> readyslotname, List<float> readyslotVITAL, List<float> readyslotATK, List<float> readyslotDEF
	                                    
	                                    , List<int> readyslotDiligence, List<int> readyslotIntelligence, List<int> readyslotPhysical, List<int> readyslotCourage, List<int> readyslotAddPoint
	                                    , List<float> readyslotHP_ADD, List<float> readyslotATK_ADD, List<float> readyslotDEF_ADD, List<float> readyslotExam_ADD
	                                    , List<int> readyslotidx
	                                    
	                                    )
	{
		// The lists are parallel: element i of each one describes the same ready slot. Nothing
		// here checks that they share a length or match readyslotCount, so callers must keep them
		// aligned.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 18);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "readyslotCount", readyslotCount);
		// The key names mirror the field names LeaderWarriors reads back, except that the save
		// sends "readyslotrarity" in lower case.
		JsonAdd (param, "readyslotWholeidx", readyslotWholeidx);
		JsonAdd (param, "readyslot", readyslot);
		JsonAdd (param, "readyslotrarity", readyslotrarity);
		JsonAdd (param, "readyslotlev", readyslotlev);
		JsonAdd (param, "readyslotexp", readyslotexp);	
		JsonAdd (param, "readyslotname", readyslotname);
		JsonAdd (param, "readyslotVITAL", readyslotVITAL);
		JsonAdd (param, "readyslotATK", readyslotATK);
		JsonAdd (param, "readyslotDEF", readyslotDEF);
		
		JsonAdd (param, "readyslotDiligence", readyslotDiligence);
		JsonAdd (param, "readyslotIntelligence", readyslotIntelligence);
		JsonAdd (param, "readyslotPhysical", readyslotPhysical);
		JsonAdd (param, "readyslotCourage", readyslotCourage);
		JsonAdd (param, "readyslotAddPoint", readyslotAddPoint);
		
		JsonAdd (param, "readyslotHP_ADD", readyslotHP_ADD);
		JsonAdd (param, "readyslotATK_ADD", readyslotATK_ADD);
		JsonAdd (param, "readyslotDEF_ADD", readyslotDEF_ADD);
		JsonAdd (param, "readyslotExam_ADD", readyslotExam_ADD);

		JsonAdd (param, "readyslotidx", readyslotidx);
		

		
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	/// <summary>
	/// Fetches the owned slots, which the parallel-list save below writes back.
	/// </summary>
	public void WebRequestGetHaveSlot()
	{
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 19);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestSaveHaveSlot(int haveslotCount, List<int> haveslotWholeidx, List<int> haveslot, List<int> haveslotrarity, List<int> haveslotlev, List<float> haveslotexp, List<string> haveslotname, List<float> haveslotVITAL, List<float> haveslotATK, List<float> haveslotDEF
	                                   
	                                   , List<int> haveslotDiligence, List<int> haveslotIntelligence, List<int> haveslotPhysical, List<int> haveslotCourage, List<int> haveslotAddPoint
	                                   , List<float> haveslotHP_ADD, List<float> haveslotATK_ADD, List<float> haveslotDEF_ADD, List<float> haveslotExam_ADD

	                                   , List<int> haveslotidx
	                                   
	                                   )
	{
		// Same shape as WebRequestSaveReadySlot but with haveslot keys and request code 20. The
		// same rule about parallel, equal-length lists applies.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 20);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "haveslotCount", haveslotCount);
		JsonAdd (param, "haveslotWholeidx", haveslotWholeidx);
		JsonAdd (param, "haveslot", haveslot);
		JsonAdd (param, "haveslotrarity", haveslotrarity);
		JsonAdd (param, "haveslotlev", haveslotlev);
		JsonAdd (param, "haveslotexp", haveslotexp);	
		JsonAdd (param, "haveslotname", haveslotname);
		JsonAdd (param, "haveslotVITAL", haveslotVITAL);
		JsonAdd (param, "haveslotATK", haveslotATK);
		JsonAdd (param, "haveslotDEF", haveslotDEF);
		
		JsonAdd (param, "haveslotDiligence", haveslotDiligence);
		JsonAdd (param, "haveslotIntelligence", haveslotIntelligence);
		JsonAdd (param, "haveslotPhysical", haveslotPhysical);
		JsonAdd (param, "haveslotCourage", haveslotCourage);
		JsonAdd (param, "haveslotAddPoint", haveslotAddPoint);

		JsonAdd (param, "haveslotHP_ADD", haveslotHP_ADD);
		JsonAdd (param, "haveslotATK_ADD", haveslotATK_ADD);
		JsonAdd (param, "haveslotDEF_ADD", haveslotDEF_ADD);
		JsonAdd (param, "haveslotExam_ADD", haveslotExam_ADD);
		
		JsonAdd (param, "haveslotidx", haveslotidx);
		

		
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestGetHaveInventory()
	{
		// Fetches the owned inventory, saved by the request below.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 21);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestSaveHaveInventory(int InventoryHaveCount, List<int> InventoryHaveID, List<int> InventoryHaveIndex, List<int> InventoryHaveStar, List<float> InventoryHaveDurability
	                                        , List<int> kInventoryLevel)
	{
		// Parallel lists indexed by item: ID, index, star, durability and level. The
		// kInventoryLevel parameter is sent under the key "InventoryHaveLevel".
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 22);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "InventoryHaveCount", InventoryHaveCount);
		JsonAdd (param, "InventoryHaveID", InventoryHaveID);	
		JsonAdd (param, "InventoryHaveIndex", InventoryHaveIndex);
		JsonAdd (param, "InventoryHaveStar", InventoryHaveStar);
		JsonAdd (param, "InventoryHaveDurability", InventoryHaveDurability);
		JsonAdd (param, "InventoryHaveLevel", kInventoryLevel);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}
	public void WebRequestSellInventoryItem(
		int _sellPrice)
	{
		
		// The sale price is sent as a string, not an int, together with the player name read from
		// PlayerData when the request is made.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 460);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		JsonAdd (param, "name", PlayerData.instance.Playername);
		JsonAdd (param, "amount", _sellPrice.ToString());
		
		pushWebRequest (APP_SERVER_URL, param);
		
		
	}



	public void WebRequestGetInventory()
	{
		// Fetches the inventory, saved by WebRequestSaveInventory below.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 23);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

	public void WebRequestSaveInventory(int InventoryCount, List<int> InventoryID, List<int> InventoryIndex, List<int> InventoryStar, List<float> InventoryDurability)
	{
		// Same parallel-list layout as the owned inventory save but without a level list, under
		// request code 24.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 24);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "InventoryCount", InventoryCount);
		JsonAdd (param, "InventoryID", InventoryID);	
		JsonAdd (param, "InventoryIndex", InventoryIndex);
		JsonAdd (param, "InventoryStar", InventoryStar);
		JsonAdd (param, "InventoryDurability", InventoryDurability);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}


	public void WebRequestGetPartySlot()
	{
		// Requests the party slots by session alone. The reply is handled elsewhere.
		JsonParam param = JsonCreate ();
		
		JsonAdd (param, "req", 25);
		JsonAdd (param, "session", SESSION_TOKEN);
		JsonAdd (param, "version", version);
		
		pushWebRequest (APP_SERVER_URL, param);
	}

}
