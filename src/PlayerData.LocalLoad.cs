/*
 * Restores a player's saved state from PlayerPrefs into the PlayerData singleton and, after a PvP
 * match, records its result and chooses the next opponent. Per-account values use keys that begin
 * with Playername, so LoadAuthData, which reads Playername itself, has to run before the other
 * per-account loads. Currency, slot, party and tutorial values use unprefixed keys instead. Text
 * values are stored as Base64-encoded UTF-8 and decoded on read. Most loaders clear their target
 * list before refilling it and end by setting a matching *_Done flag, while the PvP and invasion
 * loaders ask MDNetwork for fresh data when nothing usable is stored locally.
 */
using UnityEngine;
using System.Text;

public partial class PlayerData : MonoBehaviour
{
	/// <summary>
	/// Records _pvpResult in the first open result slot of the entry for _oppName, then recounts
	/// the day's wins and losses over the whole list. It then either picks the next opponent and
	/// requests the win streak, or, when no slot is open anywhere, marks today's PvP complete and
	/// shows the league result panel.
	/// </summary>
	public void SetResult_SetNext( string _oppName, PVPResult _pvpResult )
	{
		// Kept so the name can be put back at the end if every match of the day has already been
		// played.
		string myNextPVP = this.NextPVPoppName;
		// Cleared so that an empty NextPVPoppName further down means no opponent has been chosen
		// yet.
		this.NextPVPoppName = string.Empty;

		int nowPvPcount = 0;

		// 결과를 셋팅한다.
		for( int i = 0; i < instance.Local_PVPList.Count; ++i )
		{
			// Only the first entry with this name is updated, because of the break below. If no
			// entry matches, nothing is recorded, but the totals are still recounted.
			if( instance.Local_PVPList[i].oppName == _oppName )
			{
				// Tallies are kept from the opponent's side: our WIN adds to oppLoses and our LOSE
				// adds to oppWins. Any other result changes neither.
				if( _pvpResult == PVPResult.WIN )
				{
					instance.Local_PVPList[i].oppLoses++;
				}
				else if( _pvpResult == PVPResult.LOSE )
				{
					instance.Local_PVPList[i].oppWins++;
				}

				// Results fill Result_1, Result_2 and Result_3 in that order. After the first or
				// second match the same opponent stays next; after the third, NextPVPoppName stays
				// empty so the search below picks another. If all three slots are already filled,
				// only the tallies above change.
				if( instance.Local_PVPList[i].Result_1 == PVPResult.NOTYET )
				{
					nowPvPcount = 1;
					instance.Local_PVPList[i].Result_1 = _pvpResult;
					NextPVPoppName = instance.Local_PVPList[i].oppName;

					this.LastPvPoppName = instance.Local_PVPList[i].oppName;
					this.LastPvPcount = 1;
					this.LastPvPResult = _pvpResult;
				}
				else if( instance.Local_PVPList[i].Result_2 == PVPResult.NOTYET )
				{
					nowPvPcount = 2;
					instance.Local_PVPList[i].Result_2 = _pvpResult;
					NextPVPoppName = instance.Local_PVPList[i].oppName;

					this.LastPvPoppName = instance.Local_PVPList[i].oppName;
					this.LastPvPcount = 2;
					this.LastPvPResult = _pvpResult;
				}
				else if( instance.Local_PVPList[i].Result_3 == PVPResult.NOTYET )
				{
					nowPvPcount = 3;
					instance.Local_PVPList[i].Result_3 = _pvpResult;

					this.LastPvPoppName = instance.Local_PVPList[i].oppName;
					this.LastPvPcount = 3;
					this.LastPvPResult = _pvpResult;
				}

				break;
			}
		}

		// Totals are rebuilt from every slot of every entry rather than incremented. For example,
		// entries (WIN, LOSE, NOTYET) and (WIN, WIN, WIN) give 4 wins and 1 loss.
		this.LastWincount = 0;
		this.LastLosecount = 0;
		// 모든결과를 체크해서 승패를 저장한다.
		for( int i = 0; i < instance.Local_PVPList.Count; ++i )
		{
			if( instance.Local_PVPList[i].Result_1 != PVPResult.NOTYET )
			{
				if( instance.Local_PVPList[i].Result_1 == PVPResult.WIN )
				{
					this.LastWincount++;
				}
				else if( instance.Local_PVPList[i].Result_1 == PVPResult.LOSE )
				{
					this.LastLosecount++;
				}
			}
			if( instance.Local_PVPList[i].Result_2 != PVPResult.NOTYET )
			{
				if( instance.Local_PVPList[i].Result_2 == PVPResult.WIN )
				{
					this.LastWincount++;
				}
				else if( instance.Local_PVPList[i].Result_2 == PVPResult.LOSE )
				{
					this.LastLosecount++;
				}
			}
			if( instance.Local_PVPList[i].Result_3 != PVPResult.NOTYET )
			{
				if( instance.Local_PVPList[i].Result_3 == PVPResult.WIN )
				{
					this.LastWincount++;
				}
				else if( instance.Local_PVPList[i].Result_3 == PVPResult.LOSE )
				{
					this.LastLosecount++;
				}
			}
		}

		// 원래 다음상대가 없었다면 다시 찾는다.
		if( string.IsNullOrEmpty( NextPVPoppName ) )
		{
			// The first entry in list order that still has any open slot becomes the next
			// opponent.
			for( int i = 0; i < instance.Local_PVPList.Count; ++i )
			{
				if( instance.Local_PVPList[i].Result_1 == PVPResult.NOTYET )
				{
					NextPVPoppName = instance.Local_PVPList[i].oppName;
					break;
				}
				else if( instance.Local_PVPList[i].Result_2 == PVPResult.NOTYET )
				{
					NextPVPoppName = instance.Local_PVPList[i].oppName;
					break;
				}
				else if( instance.Local_PVPList[i].Result_3 == PVPResult.NOTYET )
				{
					NextPVPoppName = instance.Local_PVPList[i].oppName;
					break;
				}
			}
		}

		// Still empty here means no entry has an open slot, or the list is empty, so all of the
		// day's matches have been played.
		if( string.IsNullOrEmpty( NextPVPoppName ) )
		{
			completetodayPVP = true;

			// Restores the name saved on entry so that NextPVPoppName is not left empty.
			NextPVPoppName = myNextPVP;

			SavePVPList();
			// The result panel is shown only when the menu object is present in the scene; the
			// save above happens either way.
			if( GameObject.Find( "01 - Menu" ) != null )
			{
				PVPResultUIManager ResultMessage = GameObject.Find( "01 - Menu" ).transform.FindChild( "bottom" ).transform.FindChild( "LeagueResult" ).GetComponent<PVPResultUIManager>();
				ResultMessage.gameObject.SetActiveRecursively( true );
				// The elo values are cast to int, which drops any fraction.
				ResultMessage.OnSet( (int)LastShowelo, (int)elo, Playername, (LeagueTier)PVPtier, LastWincount, LastLosecount );
			}
		}
		else
		{
			// With an opponent still open, the list is saved and the current win streak is
			// requested from the server instead of showing the panel.
			SavePVPList();
			Singleton<MDNetwork>.Instance.WebRequestGetMyWinSteak();
		}
	}

	/// <summary>
	/// Playername is read first, from an unprefixed key, because it forms the prefix of the
	/// password, account GUID and session token keys read after it. Name and password are stored as
	/// Base64 text, while the GUID and token are plain strings.
	/// </summary>
	public void LoadAuthData()
	{
        this.Playername = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("Playername", string.Empty)));
		this.Playerpassword = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(this.Playername + "Playerpassword", string.Empty)));
        this.AccountGUID = PlayerPrefs.GetString(this.Playername + "account_guid");
		// The session token goes to the MDNetwork singleton instead of a field on this class.
		Singleton<MDNetwork>.Instance.SESSION_TOKEN = PlayerPrefs.GetString(this.Playername + "sessionToken");
		instance.isLoadAuthData_Done = true;
	}
	/// <summary>
	/// Unlike LoadAuthData, this method reads neither name nor password. Playername must therefore
	/// already hold the account's name before it runs, since it prefixes both keys.
	/// </summary>
	public void LoadAuthDataForMobile()
	{
		this.AccountGUID = PlayerPrefs.GetString(this.Playername + "account_guid");
		Singleton<MDNetwork>.Instance.SESSION_TOKEN = PlayerPrefs.GetString(this.Playername + "sessionToken");
		instance.isLoadAuthData_Done = true;
	}

	/// <summary>
	/// Rebuilds Local_PVPList from per-entry keys of the form Playername + "PVPList_" + index +
	/// field and restores the stored next opponent. When nothing usable is stored, it fetches a new
	/// list from the server.
	/// </summary>
	public void LoadPVPList()
	{
        this.completetodayPVP = PlayerPrefs.GetInt(this.Playername + "completetodayPVP", 0) == 1 ? true : false;
		instance.Local_PVPList.Clear();
        int nCount = PlayerPrefs.GetInt(this.Playername + "PVPListCount", 0);
        this.NextPVPoppName = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(this.Playername + "PVPList_NextPVPoppName", string.Empty)));
		for( int i = 0; i < nCount; ++i )
		{
            string oppName = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(this.Playername + "PVPList_" + i + "_oppName", string.Empty)));
            EUnitID oppHighestUnit = (EUnitID)PlayerPrefs.GetInt(this.Playername + "PVPList_" + i + "_oppHighestUnit", 0);
			int oppLev = PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_oppLev", 0 );
			float oppElo = PlayerPrefs.GetFloat( this.Playername + "PVPList_" + i + "_oppElo", 0.0f );
			int oppRank = PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_oppRank", 0 );
			int oppWins = PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_oppWins", 0 );
			int oppLoses = PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_oppLoses", 0 );
			PVPResult Result_1 = (PVPResult)PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_Result_1", 0 );
			PVPResult Result_2 = (PVPResult)PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_Result_2", 0 );
			PVPResult Result_3 = (PVPResult)PlayerPrefs.GetInt( this.Playername + "PVPList_" + i + "_Result_3", 0 );

			// Entries with an empty name are dropped, so the list can end up shorter than nCount.
			if( !string.IsNullOrEmpty( oppName ) )
			{
				PVPListData pvpData = new PVPListData( oppName, oppHighestUnit, oppLev, oppElo, oppRank, oppWins, oppLoses );
				pvpData.Result_1 = Result_1;
				pvpData.Result_2 = Result_2;
				pvpData.Result_3 = Result_3;

				instance.Local_PVPList.Add( pvpData );
			}
		}


		// No usable local entry exists, so the list is requested from the server instead.
		if( instance.Local_PVPList.Count <= 0 )
		{
			Singleton<MDNetwork>.Instance.WebRequestGetPVPList();
		}
		else
		{
			// A stored next opponent is kept as it is; a new one is chosen only when none was
			// saved.
			if( string.IsNullOrEmpty( this.NextPVPoppName ) )
			{
				// Round i checks Result_i for 0, which is the value a missing key loads as. The
				// break leaves only the inner loop, so a later round with an open slot overwrites
				// an earlier pick. For example, with A = (WIN, WIN, 0) and B = (0, 0, 0), round 1
				// picks B, round 2 picks B, round 3 picks A, and A is the result.
				for( int i = 1; i < 4; ++i )
				{
					for( int j = 0; j < instance.Local_PVPList.Count; ++j )
					{
						if( (int)instance.Local_PVPList[j].Result_1 == 0 && i == 1 )
						{
							this.NextPVPoppName = instance.Local_PVPList[j].oppName;
							break;
						}
						else if( (int)instance.Local_PVPList[j].Result_2 == 0 && i == 2 )
						{
							this.NextPVPoppName = instance.Local_PVPList[j].oppName;
							break;
						}
						else if( (int)instance.Local_PVPList[j].Result_3 == 0 && i == 3 )
						{
							this.NextPVPoppName = instance.Local_PVPList[j].oppName;
							break;
						}
					}
				}

				if( string.IsNullOrEmpty( this.NextPVPoppName ) )
				{
					for( int i = 0; i < instance.Local_PVPList.Count; ++i )
					{
						if( (int)instance.Local_PVPList[i].Result_1 == 0 )
						{
							this.NextPVPoppName = instance.Local_PVPList[i].oppName;
							break;
						}
						else if( (int)instance.Local_PVPList[i].Result_2 == 0 )
						{
							this.NextPVPoppName = instance.Local_PVPList[i].oppName;
							break;
						}
						else if( (int)instance.Local_PVPList[i].Result_3 == 0 )
						{
							this.NextPVPoppName = instance.Local_PVPList[i].oppName;
							break;
						}
					}
				}

                // Every slot of every entry is filled. The first entry is stored as next opponent
                // so the name is not empty, and a new list and the player's own PvP data are
                // requested. Index 0 exists because the list is non-empty in this branch.
                if (string.IsNullOrEmpty(this.NextPVPoppName))
				{
					this.NextPVPoppName = this.Local_PVPList[0].oppName;
					SavePVPList();
					Singleton<MDNetwork>.Instance.WebRequestGetPVPList();
					Load_MyPvPData_NET();
				}
				else
				{
					// Persists the newly chosen opponent so the next load finds it already stored.
					SavePVPList();
				}
			}
		}
	}

	/// <summary>
	/// Uses the same layout as LoadPVPList under InvasionList_ keys, with a talk line in place of
	/// the PvP stats. Entries with empty names are skipped, and an empty result triggers a server
	/// request.
	/// </summary>
	public void LoadInvasionList()
	{
		instance.Local_InvasionList.Clear();
        int nCount = PlayerPrefs.GetInt(this.Playername + "InvasionListCount", 0);
		for( int i = 0; i < nCount; ++i )
		{
            string oppName = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(this.Playername + "InvasionList_" + i + "_oppName", string.Empty)));
            EUnitID oppHighestUnit = (EUnitID)PlayerPrefs.GetInt(this.Playername + "InvasionList_" + i + "_oppHighestUnit", 0);
			int oppLev = PlayerPrefs.GetInt( this.Playername + "InvasionList_" + i + "_oppLev", 0 );
            string oppTalk = Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString(this.Playername + "InvasionList_" + i + "_oppTalk", string.Empty)));

			if( !string.IsNullOrEmpty( oppName ) )
			{
				InvasionListData invadeData = new InvasionListData( oppName, oppHighestUnit, oppLev, oppTalk );
				instance.Local_InvasionList.Add( invadeData );
			}
		}

		if( instance.Local_InvasionList.Count <= 0 )
		{
			Singleton<MDNetwork>.Instance.WebRequestGetInvasionList();
		}
	}

	/// <summary>
	/// Always goes to the network; nothing is read from PlayerPrefs here.
	/// </summary>
	public void LoadPVPDATA()
	{
		Load_MyPvPData_NET();
	}

	public void Load_Opening()
	{
        this.isHaveseenOpening = (PlayerPrefs.GetInt(this.Playername + "isHaveseenOpening", 0) == 1 ? true : false);
	}

	/// <summary>
	/// Reads option flags, sets the PvP start page, picks the active stage and dungeon tables from
	/// the saved difficulty, then sets Load_Option_Done.
	/// </summary>
	public void Load_Option()
	{
        this.ingame_camera_iso_view = (PlayerPrefs.GetInt(this.Playername + "ingame_camera_iso_view", 0) == 1 ? true : false);
        // The music setting comes from the unprefixed key isbgm, so it is shared by every account
        // on the device.
        this.bgmCnt = PlayerPrefs.GetInt("isbgm");
        // Auto league defaults to on (1) when never saved, as does auto equip below.
        this.isAutoLeague = ( PlayerPrefs.GetInt( this.Playername + "isAutoLeague", 1 ) == 1 ? true : false );
        this.isSTOPLeague = ( PlayerPrefs.GetInt( this.Playername + "isSTOPLeague", 0 ) == 1 ? true : false );
        this.m_bIsAutoEquip = (PlayerPrefs.GetInt(this.Playername + "isEquip", 1) == 1 ? true : false);

		// 페이지 셋팅
		if( this.isAutoLeague == true )
		{
			// Auto start wins over STOP when both flags are set; with neither set, the page is
			// shown.
			GameMain.instance.pvpStartType = PvPStartType.AutoStart;
		}
		else if( this.isSTOPLeague == true )
		{
			GameMain.instance.pvpStartType = PvPStartType.STOP;
		}
		else
		{
			GameMain.instance.pvpStartType = PvPStartType.PageShow;
		}

        this.x2Fast = (PlayerPrefs.GetInt(this.Playername + "x2Fast", 0) == 1 ? true : false);

        this.battleDifficulty = (Difficulty)PlayerPrefs.GetInt(this.Playername + "battleDifficulty", 0);

		// stageDB and dungeonDB are pointed at one of three table pairs as mapped below. Any
		// stored value other than normal or hard falls to the _normal pair.
		if( battleDifficulty == Difficulty.normal )
		{
			stageDB = stageDB_hard;
			dungeonDB = dungeonDB_hard;
		}
		else if ( battleDifficulty == Difficulty.hard )
		{
			stageDB = stageDB_hell;
			dungeonDB = dungeonDB_hell;
		}
		else
		{
			stageDB = stageDB_normal;
			dungeonDB = dungeonDB_normal;
		}

		instance.Load_Option_Done = true;
	}

	/// <summary>
	/// Always refills each of the nine class lists with exactly 11 flags. Flag i is read from the
	/// list's key name plus i and defaults to false.
	/// </summary>
	public void Load_Collection()
	{
		Collect_Swordsman_Class.Clear();
		Collect_Archer_Class.Clear();
		Collect_Mage_Class.Clear();
		Collect_Defender_Class.Clear();
		Collect_Kngiht_Class.Clear();
		Collect_Spearman_Class.Clear();
		Collect_Goliath_Class.Clear();
		Collect_Elementalist_Class.Clear();
		Collect_Rogue_Class.Clear();
		
		for( int i=0 ; i<11 ; ++i )
		{
            Collect_Swordsman_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Swordsman_Class" + i, 0) == 1 ? true : false ) );
            Collect_Archer_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Archer_Class" + i, 0) == 1 ? true : false ) );
            Collect_Mage_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Mage_Class" + i, 0) == 1 ? true : false ) );
            Collect_Defender_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Defender_Class" + i, 0) == 1 ? true : false ) );
            Collect_Kngiht_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Kngiht_Class" + i, 0) == 1 ? true : false ) );
            Collect_Spearman_Class.Add((PlayerPrefs.GetInt(this.Playername + "Collect_Spearman_Class" + i, 0) == 1 ? true : false ) );
            Collect_Goliath_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Goliath_Class" + i, 0) == 1 ? true : false ) );
            Collect_Elementalist_Class.Add( (PlayerPrefs.GetInt(this.Playername + "Collect_Elementalist_Class" + i, 0) == 1 ? true : false ) );
            Collect_Rogue_Class.Add((PlayerPrefs.GetInt(this.Playername + "Collect_Rogue_Class" + i, 0) == 1 ? true : false ) );
		}
	}

	public void Load_NotNormalQuit_PVP()
	{
        // The quit marker uses unprefixed keys, so it is shared across accounts on the device.
        this.PrevNotNormalQuit_PvP = (PlayerPrefs.GetInt("NotNormalQuit_PVP", 0) == 1 ? true : false);
        this.PrevNotNormalQuit_PvP_OppName = PlayerPrefs.GetString("NotNormalQuit_PVP_OppName", string.Empty);

        
        // 온라인 PvP 도중 튕겼었다면
		if( instance.PrevNotNormalQuit_PvP == true )
		{
			// A PvP match cut off by an abnormal quit is counted as a loss, both on the server and
			// in the local list through SetResult_SetNext. Local_PVPList has to be loaded first,
			// or no entry matches the opponent.
			Singleton<MDNetwork>.Instance.WebRequestPVPResult( (int)PVPResult.LOSE, instance.Playername, instance.PrevNotNormalQuit_PvP_OppName );
			instance.SetResult_SetNext( instance.PrevNotNormalQuit_PvP_OppName, PVPResult.LOSE );

			// The marker is cleared and saved at once so the same loss is not reported again on
			// the next launch.
			instance.PrevNotNormalQuit_PvP = false;
			instance.PrevNotNormalQuit_PvP_OppName = string.Empty;
			instance.Save_NotNormalQuit_PVP();
		}
	}

	/// <summary>
	/// Only writes a log line; no data is loaded.
	/// </summary>
	private void LoadCampaignData()
	{
        Debug.Log("[SAVE/LOAD(LOCAL)] - LoadCampaignData");
	}

	public void Load_Essence()
	{
        // Read from an unprefixed key, defaulting to 0.
        current_Essence = PlayerPrefs.GetInt("current_Essence", 0);
		instance.Load_Essence_Done = true;

		// 혹시나 장비창이 열려있다면 에센스값을 갱신해준다.
		if( EssenceManager.instance != null )
		{
			EssenceManager.instance.Rebuild();
		}
	}

	/// <summary>
	/// Delegates entirely to HonorManager; no done flag is set here.
	/// </summary>
	public void Load_Honor()
	{
		Singleton<HonorManager>.Instance.Init();
	}

	public void Load_TreasureMap()
	{
        // Map counts for the five levels, each 0 when never saved.
        lev1_treasuremap = PlayerPrefs.GetInt("lev1_treasuremap", 0);
        lev2_treasuremap = PlayerPrefs.GetInt("lev2_treasuremap", 0);
        lev3_treasuremap = PlayerPrefs.GetInt("lev3_treasuremap", 0);
        lev4_treasuremap = PlayerPrefs.GetInt("lev4_treasuremap", 0);
        lev5_treasuremap = PlayerPrefs.GetInt("lev5_treasuremap", 0);
		instance.Load_TreasureMap_Done = true;
	}

	private void Load_InitHaveSlot()
	{
        // No default is given, so a missing key reads as 0 and initHaveSlot becomes false.
        initHaveSlot = PlayerPrefs.GetInt("initHaveSlot") == 1 ? true : false;
		instance.Load_InitHaveSlot_Done = true;
	}

	/// <summary>
	/// Replaces the ready-slot characters. Every existing entry with isreadyslot set is removed
	/// first, then readyslotCount entries are rebuilt from keys suffixed with their index.
	/// Have-slot characters are left untouched.
	/// </summary>
	public void Load_ReadySlot()
	{
        readyslotCount = PlayerPrefs.GetInt("readyslotCount", 0);

		// Indices 0 to WholeUnitIdx - 1 are scanned, and indices where GetCharactorUI fails are
		// skipped.
		for( int i=0 ; i<instance.WholeUnitIdx ; ++i )
		{
			CharactorUI tempInfo = null;
			if( instance.GetCharactorUI( i, ref tempInfo ) )
			{
				if( tempInfo.isreadyslot == true )
				{
					instance.RemoveCharactorUI( tempInfo.WholeIdx );
				}
			}
		}

        for (int i = 0; i < readyslotCount; ++i)
		{
            // Missing keys give whole index 0, unit id -1, rarity 0, level 1 and hero index -1.
            int wholeidx = PlayerPrefs.GetInt("readyslotWholeidx" + i, 0);
            EUnitID unitid = (EUnitID)PlayerPrefs.GetInt("readyslot" + i, -1);
            Rarity rarity = (Rarity)PlayerPrefs.GetInt("readyslotrarity" + i, 0);
            int level = PlayerPrefs.GetInt("readyslotlev" + i, 1);
            float exp = PlayerPrefs.GetFloat("readyslotexp" + i, 0f);
            int heroidx = PlayerPrefs.GetInt("readyslotidx" + i, -1);
            CharactorUI tempInfo = new CharactorUI(wholeidx, unitid, rarity, level, exp, true, heroidx);
            string readyslotnameidx = PlayerPrefs.GetString("readyslotnameidx" + i, string.Empty);
			// With no saved name index, one is drawn at random by the unit's gender. Random.Range
			// with ints excludes its upper bound, so males get 1 to 175 and females 1 to 280. A
			// gender that is neither leaves the index empty.
			if( string.IsNullOrEmpty( readyslotnameidx ) )
			{
				if( instance.unitpackDB.GetUnitGender( ( UnitID )unitid ) == UnitGender.Male )
				{
					readyslotnameidx = CharactorUI.Convert_Name( UnityEngine.Random.Range( 1, 176 ), UnitGender.Male );
				}
				else if( instance.unitpackDB.GetUnitGender( ( UnitID )unitid ) == UnitGender.Female )
				{
					readyslotnameidx = CharactorUI.Convert_Name( UnityEngine.Random.Range( 1, 281 ), UnitGender.Female );
				}
			}
			tempInfo.nameidx = readyslotnameidx;
			tempInfo.Name = CharactorUI.Find_Name( tempInfo.nameidx, CharactorUI.Find_Gender( tempInfo.unitID ) );
            float readyslotVITAL = PlayerPrefs.GetFloat("readyslotVITAL" + i, 0f);
            float readyslotATK = PlayerPrefs.GetFloat("readyslotATK" + i, 0f);
            float readyslotDEF = PlayerPrefs.GetFloat("readyslotDEF" + i, 0f);
            Diligence readyslotDiligence = (Diligence)PlayerPrefs.GetInt("readyslotDiligence" + i, 0);
            Intelligence readyslotIntelligence = (Intelligence)PlayerPrefs.GetInt("readyslotIntelligence" + i, 0);
            Physical readyslotPhysical = (Physical)PlayerPrefs.GetInt("readyslotPhysical" + i, 0);
            Courage readyslotCourage = (Courage)PlayerPrefs.GetInt("readyslotCourage" + i, 0);
			tempInfo.Set_Stat( readyslotVITAL, readyslotATK, readyslotDEF, readyslotDiligence, readyslotIntelligence, readyslotPhysical, readyslotCourage );
			tempInfo.addPoint = PlayerPrefs.GetInt( "readyslotAddPoint" + i, 0 );
            float readyslotHP_ADD = PlayerPrefs.GetFloat("readyslotHP_ADD" + i, 0f);
            float readyslotATK_ADD = PlayerPrefs.GetFloat("readyslotATK_ADD" + i, 0f);
            float readyslotDEF_ADD = PlayerPrefs.GetFloat("readyslotDEF_ADD" + i, 0f);
            float readyslotExam_ADD = PlayerPrefs.GetFloat("readyslotExam_ADD" + i, 0f);
			tempInfo.Set_ADDStat( readyslotHP_ADD, readyslotATK_ADD, readyslotDEF_ADD, readyslotExam_ADD );

			// 장비
			tempInfo.heroinven.Load();
			tempInfo.Set_Skill();

			// Stored under the saved whole index, not under the loop counter.
			instance.AddCharactorUI( tempInfo.WholeIdx, tempInfo );
		}

		instance.Load_ReadySlot_Done = true;
	}

	/// <summary>
	/// Mirrors Load_ReadySlot for have-slot characters. It removes only entries whose isreadyslot
	/// is false, then rebuilds haveslotCount entries from the haveslot keys with the same defaults
	/// and random naming.
	/// </summary>
	public void Load_HaveSlot()
	{
        haveslotCount = PlayerPrefs.GetInt("haveslotCount", 0);

		for( int i=0 ; i<instance.WholeUnitIdx ; ++i )
		{
			CharactorUI tempInfo = null;
			if( instance.GetCharactorUI( i, ref tempInfo ) )
			{
				if( tempInfo.isreadyslot == false )
				{
					instance.RemoveCharactorUI( tempInfo.WholeIdx );
				}
			}
		}

        for (int i = 0; i < haveslotCount; ++i)
		{
            int wholeidx = PlayerPrefs.GetInt("haveslotWholeidx" + i, 0);
            EUnitID unitid = (EUnitID)PlayerPrefs.GetInt("haveslot" + i, -1);
            Rarity rarity = (Rarity)PlayerPrefs.GetInt("haveslotrarity" + i, 0);
            int level = PlayerPrefs.GetInt("haveslotlev" + i, 1);
            float exp = PlayerPrefs.GetFloat("haveslotexp" + i, 0f);
            int heroidx = PlayerPrefs.GetInt("haveslotidx" + i, -1);
            CharactorUI tempInfo = new CharactorUI(wholeidx, unitid, rarity, level, exp, false, heroidx);
            string haveslotnameidx = PlayerPrefs.GetString("haveslotnameidx" + i, string.Empty);
			if( string.IsNullOrEmpty( haveslotnameidx ) )
			{
				if( instance.unitpackDB.GetUnitGender( ( UnitID )unitid ) == UnitGender.Male )
				{
					haveslotnameidx = CharactorUI.Convert_Name( UnityEngine.Random.Range( 1, 176 ), UnitGender.Male );
				}
				else if( instance.unitpackDB.GetUnitGender( ( UnitID )unitid ) == UnitGender.Female )
				{
					haveslotnameidx = CharactorUI.Convert_Name( UnityEngine.Random.Range( 1, 281 ), UnitGender.Female );
				}
			}
			tempInfo.nameidx = haveslotnameidx;
			tempInfo.Name = CharactorUI.Find_Name( tempInfo.nameidx, CharactorUI.Find_Gender( tempInfo.unitID ) );
            float haveslotVITAL = PlayerPrefs.GetFloat("haveslotVITAL" + i, 0f);
            float haveslotATK = PlayerPrefs.GetFloat("haveslotATK" + i, 0f);
            float haveslotDEF = PlayerPrefs.GetFloat("haveslotDEF" + i, 0f);
            Diligence haveslotDiligence = (Diligence)PlayerPrefs.GetInt("haveslotDiligence" + i, 0);
            Intelligence haveslotIntelligence = (Intelligence)PlayerPrefs.GetInt("haveslotIntelligence" + i, 0);
            Physical haveslotPhysical = (Physical)PlayerPrefs.GetInt("haveslotPhysical" + i, 0);
            Courage haveslotCourage = (Courage)PlayerPrefs.GetInt("haveslotCourage" + i, 0);
			tempInfo.Set_Stat( haveslotVITAL, haveslotATK, haveslotDEF, haveslotDiligence, haveslotIntelligence, haveslotPhysical, haveslotCourage );
			tempInfo.addPoint = PlayerPrefs.GetInt( "haveslotAddPoint" + i, 0 );
            float haveslotHP_ADD = PlayerPrefs.GetFloat("haveslotHP_ADD" + i, 0f);
            float haveslotATK_ADD = PlayerPrefs.GetFloat("haveslotATK_ADD" + i, 0f);
            float haveslotDEF_ADD = PlayerPrefs.GetFloat("haveslotDEF_ADD" + i, 0f);
            float haveslotExam_ADD = PlayerPrefs.GetFloat("haveslotExam_ADD" + i, 0f);
			tempInfo.Set_ADDStat( haveslotHP_ADD, haveslotATK_ADD, haveslotDEF_ADD, haveslotExam_ADD );

			// 장비
			tempInfo.heroinven.Load();
			tempInfo.Set_Skill();

			instance.AddCharactorUI( tempInfo.WholeIdx, tempInfo );
		}
		instance.Load_HaveSlot_Done = true;
	}

	public void Load_Have_inventory()
	{
		Have_inventory.Load();
		instance.Load_Have_inventory_Done = true;
	}

	public void Load_Stack_rewardItem()
	{
		Stack_rewardItem.Load();
		instance.Load_Stack_rewardItem_Done = true;
	}

	public void Load_PartySlot()
	{
        PartyslotCount = PlayerPrefs.GetInt("PartyslotCount", 0);
		
		// All six lists are cleared together so that one index refers to the same slot in each.
		PartyslotStat.Clear();
		PartyslotCanUse.Clear();
		PartyslotbMain.Clear();
		party_name.Clear();
		party_talk.Clear();
        PartyslotGuardian.Clear();
        // A count of 0 still reads five slots, so the party lists then hold five entries;
        // otherwise exactly PartyslotCount entries are read.
        if (PartyslotCount == 0)
		{
            for (int i = 0; i < 5; ++i)
            {
                PartyslotStat.Add(PlayerPrefs.GetInt("PartyslotStat" + i, 0));
                PartyslotCanUse.Add((PlayerPrefs.GetInt("PartyslotCanUse" + i, 0) == 1 ? true : false));
                PartyslotbMain.Add((PlayerPrefs.GetInt("PartyslotbMain" + i, 0) == 1 ? true : false));
                party_name.Add(Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("party_name" + i, string.Empty))));
                party_talk.Add(Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("party_talk" + i, string.Empty))));
                PartyslotGuardian.Add((GuardianID)PlayerPrefs.GetInt("party_guardian" + i, 0));
            }
        }
		else
		{
            for (int i = 0; i < PartyslotCount; ++i)
            {
                PartyslotStat.Add(PlayerPrefs.GetInt("PartyslotStat" + i, 0));
                PartyslotCanUse.Add((PlayerPrefs.GetInt("PartyslotCanUse" + i, 0) == 1 ? true : false));
                PartyslotbMain.Add((PlayerPrefs.GetInt("PartyslotbMain" + i, 0) == 1 ? true : false));
                party_name.Add(Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("party_name" + i, string.Empty))));
                party_talk.Add(Encoding.UTF8.GetString(System.Convert.FromBase64String(PlayerPrefs.GetString("party_talk" + i, string.Empty))));
                PartyslotGuardian.Add((GuardianID)PlayerPrefs.GetInt("party_guardian" + i, 0));
            }
        }

		// The party UI is rebuilt only while the main game scene is current.
		if( SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == EGameScene.GAMEMAIN )
		{
			Rebuild_PartySlot();
		}

		instance.Load_PartySlot_Done = true;
	}

	public void Load_GuardianEXP()
	{
		Guardian_exp.Clear();
		// Reads one entry per GuardianID below None, so the numeric value of None serves as the
		// guardian count.
		for( int i = 0; i < (int)GuardianID.None; ++i )
		{
            Guardian_exp.Add(PlayerPrefs.GetFloat("Guardian_EXP_" + i, 0f));
        }
	}

	/// <summary>
	/// Also restores today's income and spending totals, but returns only the gold amount.
	/// </summary>
	public int Gold_Load()
	{
        gold = PlayerPrefs.GetInt("gold", 0);
        today_tax_addgold = PlayerPrefs.GetInt("today_tax_addgold", 0);
        today_etc_addgold = PlayerPrefs.GetInt("today_etc_addgold", 0);
        today_salary_subgold = PlayerPrefs.GetInt("today_salary_subgold", 0);
        today_etc_subgold = PlayerPrefs.GetInt("today_etc_subgold", 0);
		return gold;
	}

	public int Cash_Load()
	{
        cash = PlayerPrefs.GetInt("cash", 0);
		return cash;
	}

	public int Key_Load()
	{
        key = PlayerPrefs.GetInt("key", 0);
		return key;
	}

	public void Tutorial_Load()
	{
        // Completed tutorial indices are stored as a count plus one key per index, and a missing
        // index key reads as -1.
        tutorial_doneIdxCount = PlayerPrefs.GetInt("tutorial_doneIdxCount", 0);
        tutorial_doneIdx.Clear();
        for (int i = 0; i < tutorial_doneIdxCount; ++i)
        {
            tutorial_doneIdx.Add(PlayerPrefs.GetInt("Tutorial_doneIdx_" + i, -1));
        }
        // Each named tutorial flag is stored as 1 for done and defaults to not done.
        TaxTutorialDone = PlayerPrefs.GetInt("TaxTutorialDone", 0) == 1 ? true : false;
        TeamMateTutorialDone = PlayerPrefs.GetInt("TeamMateTutorialDone", 0) == 1 ? true : false;
        SalaryTutorialDone = PlayerPrefs.GetInt("SalaryTutorialDone", 0) == 1 ? true : false;
        StoreTutorialDone = PlayerPrefs.GetInt("StoreTutorialDone", 0) == 1 ? true : false;
        TraningTutorialDone = PlayerPrefs.GetInt("TraningTutorialDone", 0) == 1 ? true : false;
        LeagueTutorialDone = PlayerPrefs.GetInt("LeagueTutorialDone", 0) == 1 ? true : false;
        MachineTutorialDone = PlayerPrefs.GetInt("MachineTutorialDone", 0) == 1 ? true : false;
        Act1DungeonTutorialDone = PlayerPrefs.GetInt("Act1DungeonTutorialDone", 0) == 1 ? true : false;
        BanditTutorialDone = PlayerPrefs.GetInt("BanditTutorialDone", 0) == 1 ? true : false;
        StudyTutorialDone = PlayerPrefs.GetInt("StudyTutorialDone", 0) == 1 ? true : false;
        ExplorTutorialDone = PlayerPrefs.GetInt("ExplorTutorialDone", 0) == 1 ? true : false;
        FriendTutorialDone = PlayerPrefs.GetInt("FriendTutorialDone", 0) == 1 ? true : false;
        SummonTutorialDone = PlayerPrefs.GetInt("SummonTutorialDone", 0) == 1 ? true : false;
        Guardian_1_TutorialDone = PlayerPrefs.GetInt("Guardian_1_TutorialDone", 0) == 1 ? true : false;
        Guardian_2_TutorialDone = PlayerPrefs.GetInt("Guardian_2_TutorialDone", 0) == 1 ? true : false;
        Guardian_3_TutorialDone = PlayerPrefs.GetInt("Guardian_3_TutorialDone", 0) == 1 ? true : false;
        Guardian_4_TutorialDone = PlayerPrefs.GetInt("Guardian_4_TutorialDone", 0) == 1 ? true : false;
        Guardian_5_TutorialDone = PlayerPrefs.GetInt("Guardian_5_TutorialDone", 0) == 1 ? true : false;
        Guardian_6_TutorialDone = PlayerPrefs.GetInt("Guardian_6_TutorialDone", 0) == 1 ? true : false;
        Guardian_7_TutorialDone = PlayerPrefs.GetInt("Guardian_7_TutorialDone", 0) == 1 ? true : false;
        Guardian_8_TutorialDone = PlayerPrefs.GetInt("Guardian_8_TutorialDone", 0) == 1 ? true : false;
		Load_Tutorial_Done = true;
	}
}
