/*
 * Runs the defeat panel that appears after a lost battle. It lays out its label, buttons and gold
 * display for either a challenge-mode loss or an ordinary one, then waits for the player to retry
 * or leave. For stage and dungeon losses, the setup also swaps each party member's broken
 * equipment for the best matching spare from the shared inventory, or for a fresh base copy.
 * Update counts down and calls OnNO if no choice is made. OnYES charges keys and gold by mode
 * before Retry reloads the battle, while OnNO returns to the main scene. One of the Set_ methods
 * must run first, because they load the costs and start the countdown.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LosePage : MonoBehaviour , IpanelDepthManager{

	public BattleEndInvite InvitePage;
	public Warning warningPage;
	/// <summary>
	/// Stage sent with the loss result in OnNO and Retry. Only Set_StageID changes it, so after a
	/// dungeon setup it keeps its previous value.
	/// </summary>
	public StageID currentStageID = StageID.Start;
	public DungeonID currentDungeonID = DungeonID.Start;
	/// <summary>
	/// Gold price of a retry, copied from PlayerData.lastgoldCost by Set_StageID and Set_DungeonID.
	/// Set_ChallengeModeBattle leaves it and key_cost untouched.
	/// </summary>
	public int cost;
	public int key_cost;
	public UILabel stageretry_cost_label;
	public UISprite stageretry_cost_icon;
	public UILabel stageretry_cost;
	/// <summary>
	/// Seconds left before the panel closes itself. Update counts it down only while it is positive
	/// and selectClose is false.
	/// </summary>
	private float DeltaCloseTime;
	/// <summary>
	/// Set to true once the player acts, which pauses the countdown. It is set back to false
	/// whenever a warning is shown, so the remaining time keeps running behind the warning.
	/// </summary>
	private bool selectClose;
	private float AutoCloseTime = 10;
	private bool m_isResult;
	public string attackername="Leage Enemy Player";
	/// <summary>
	/// Reused buffer filled by PlayerData.GetPlayerParty. The setup loops edit these heroes'
	/// inventories in place.
	/// </summary>
	List<CharactorUI> PlayerParty = new List<CharactorUI>();
	
	/// <summary>
	/// Switches between the two loss layouts. Challenge mode uses its own message, hides the No
	/// button and the gold object, and moves the Yes button.
	/// </summary>
	void CheckChallengeMode(bool _isChallenge)
	{
		if ( _isChallenge == true )
		{
			LabelMessage("ChallengeMode_defeat_desc_ingame");
			SetYesNoButtonForChallengeMode(true);
			SetGoldObjectActiveForChallengeMode(true);
		}
		else
		{
			LabelMessage("defeat_desc_ingame");
			SetYesNoButtonForChallengeMode(false);
			SetGoldObjectActiveForChallengeMode(false);
		}
	}
	
	/// <summary>
	/// Runs when the network reports the challenge result saved. It clears itself first so a later
	/// save does not call back into this panel, then drops the challenge flag, hides the panel and
	/// loads the battle-end loading scene aimed at the main scene.
	/// </summary>
	public void CallbackSaveChallengeResult( int _rewardCount, int _winPoint, int _winCount, int _maxWinCount )
	{
		Singleton<MDNetwork>.Instance.CallbackSaveChallengeResult = null;	//callback null

		PlayerData.instance.GetSetChallengeModeBattleFalg = false;

		gameObject.SetActiveRecursively(false);
		PlayerData.instance.TargetScene = SceneID.MainScene;
		SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
		GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";		
	}
	
	/// <summary>
	/// Fetches the child named "label message" on every call and fills it with the localized text
	/// for the key.
	/// </summary>
	void LabelMessage(string _key)
	{
		UILabel lo = transform.FindChild("label message").gameObject.GetComponent<UILabel>();
		lo.text = Localization.instance.Get(_key);		
	}
	
	/// <summary>
	/// The Yes button's local x is 9 when it stands alone in challenge mode and 5.67 when it sits
	/// beside the No button.
	/// </summary>
	void SetYesNoButtonForChallengeMode(bool _isChallenge)
	{
		if ( _isChallenge == true )
		{	
			GameObject lo = transform.FindChild("YesButton").gameObject; 
			Vector3 lov = lo.transform.localPosition;
			lov.x = 9;
			lo.transform.localPosition = lov;
			
			GameObject lon = transform.FindChild("NoButton").gameObject;
			lon.gameObject.SetActiveRecursively(false);
		}
		else
		{
  			GameObject lo = transform.FindChild("YesButton").gameObject; 
			Vector3 lov = lo.transform.localPosition;
			lov.x = 5.67f;
			lo.transform.localPosition = lov;
			
			GameObject lon = transform.FindChild("NoButton").gameObject;
			lon.gameObject.SetActiveRecursively(true);			
		}
	}
	
	void SetGoldObjectActiveForChallengeMode(bool _isChallenge)
	{
		if ( _isChallenge == true )
		{
			GameObject go = transform.FindChild("gold").gameObject;
			go.SetActiveRecursively(false);
		}
		else
		{
			GameObject go = transform.FindChild("gold").gameObject;
			go.SetActiveRecursively(true);			
		}
	}
	
	/// <summary>
	/// Only lays out the panel and restarts the countdown. Costs, ids and equipment are left as
	/// they were.
	/// </summary>
	public void Set_ChallengeModeBattle()
	{		
		selectClose = false;
		
		CheckChallengeMode(true);
		
		DeltaCloseTime = AutoCloseTime;
	}
	
	/// <summary>
	/// Records the stage, loads both costs, refreshes the cost display, and then replaces broken
	/// gear across the party.
	/// </summary>
	public void Set_StageID(StageID _stageID){
		selectClose = false;
		
		CheckChallengeMode(false);

		currentStageID = _stageID;
		cost = PlayerData.instance.lastgoldCost;
		key_cost = PlayerData.instance.lastkeyCost;
		Rebuild();
		
		PlayerData.instance.GetPlayerParty(ref PlayerParty);
		
		for(int ii=0;ii<PlayerParty.Count;ii++){
			for(int i=0;i<PlayerParty[ii].heroinven.item.Count;i++){
				// An item is handled only when its numeric id is at most 2000, it is not a base
				// item with zero stars, and its durability is zero or less.
				if((int)PlayerParty[ii].heroinven.item[i].itemID>2000){
					continue;
				}
				if(PlayerParty[ii].heroinven.item[i].isbaseitem && (int)PlayerParty[ii].heroinven.item[i].star==0){
					continue;
				}
				if(PlayerParty[ii].heroinven.item[i].durability>0){
					continue;
				}
				Debug.Log(PlayerParty[ii].unitID.ToString()+" Item Broken!! - "+PlayerParty[ii].heroinven.item[i].ToString());
				ItemID itemid = PlayerParty[ii].heroinven.item[i].itemID;
				// For ids from 1000 to 1040, the first two characters of the enum name are dropped
				// and the rest is parsed back into an ItemID. Enum.Parse throws if no member has
				// that name.
				if((int)itemid>=1000 && (int)itemid<=1040){
					string name = itemid.ToString();
					name = name.Substring(2,name.Length-2);
					itemid=(ItemID)Enum.Parse( typeof(ItemID), name );
				}
				
				// Fallback replacement with base star and durability 10. It is used only when no
				// inventory copy exists and the id counts as a base item.
				ItemUI baseitem = new ItemUI(itemid,-1);
				baseitem.durability = 10;
				baseitem.star = ItemStar.Base;
				baseitem.isbaseitem = ItemUI.Check_BaseItem(itemid);
				bool bexist = false;
				// Finds the first inventory entry with the same id. The inner loop then scans
				// every same-id entry and keeps the highest star, breaking ties by higher
				// durability. Example: star1/dur3, star2/dur1 and star2/dur5 end on the star2/dur5
				// entry.
				for(int j=0;j<PlayerData.instance.Have_inventory.item.Count;j++){
					ItemUI __item = new ItemUI(PlayerData.instance.Have_inventory.item[j].itemID,-1);
					__item.durability = PlayerData.instance.Have_inventory.item[j].durability;
					__item.star = PlayerData.instance.Have_inventory.item[j].star;
					__item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[j].itemID);
					// Matching uses the id derived above, so a broken item of that range takes its
					// inventory counterpart as the spare.
					if(__item.itemID == itemid){
						bexist=true;
						bool bfind = false;
						int idx = j;
						for(int k=0;k<PlayerData.instance.Have_inventory.item.Count;k++){
							if(PlayerData.instance.Have_inventory.item[k].itemID==__item.itemID){
								if(PlayerData.instance.Have_inventory.item[k].star > __item.star){
									bfind=true;
									__item = new ItemUI(PlayerData.instance.Have_inventory.item[k].itemID,-1);
									__item.durability = PlayerData.instance.Have_inventory.item[k].durability;
									__item.star = PlayerData.instance.Have_inventory.item[k].star;
									__item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[k].itemID);
									idx=k;
								}else if(PlayerData.instance.Have_inventory.item[k].star == __item.star && (int)PlayerData.instance.Have_inventory.item[k].durability > (int)__item.durability){
									bfind=true;
									__item = new ItemUI(PlayerData.instance.Have_inventory.item[k].itemID,-1);
									__item.durability = PlayerData.instance.Have_inventory.item[k].durability;
									__item.star = PlayerData.instance.Have_inventory.item[k].star;
									__item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[k].itemID);
									idx=k;
								}
							}
						}
						// The chosen copy's idx becomes its ItemDB category number minus one.
						__item.idx = (int)ItemDB.Get_ItemCategory(__item.itemID)-1;
						Debug.Log("Add Item - "+__item.ToString());
						PlayerParty[ii].heroinven.item.Add(__item);
						// idx here is the chosen entry's list position. It is removed before the
						// resort, while that position is still valid.
						PlayerData.instance.Have_inventory.item.RemoveAt(idx);
						PlayerData.instance.ReSortHaveInventory();
						// The save runs after the spare is removed from Have_inventory, so the
						// saved inventory no longer holds that entry.
						if(GameMain.instance.bNetworkPlayerData){
							PlayerData.instance.Save_HaveInventory_NET();
						}
						else{
							PlayerData.instance.Save_Have_inventory();
						}
						// One replacement per broken item, so the search stops after the first
						// matching id.
						break;
					}
				}
				// With no inventory copy, only base items get the fallback. Other broken items are
				// simply removed.
				if(!bexist && baseitem.isbaseitem==true){
					baseitem.star = ItemStar.Base;
					baseitem.durability = 10;
					baseitem.idx = (int)ItemDB.Get_ItemCategory(baseitem.itemID)-1;
					Debug.Log("Add Item - "+baseitem.ToString());
					PlayerParty[ii].heroinven.item.Add(baseitem);
				}
				Debug.Log("Remove Item - "+PlayerParty[ii].heroinven.item[i].ToString());
				// Removing the broken item and stepping i back keeps the scan on the next entry.
				// Replacements are appended at the end, so the loop reaches them too.
				PlayerParty[ii].heroinven.item.RemoveAt(i);
				i--;
			}
			// Recomputes the hero from its edited inventory, once per hero after all of its swaps.
			PlayerParty[ii].Apply_Inventory();
		}
		
		DeltaCloseTime = AutoCloseTime;
	}
	
	/// <summary>
	/// Same as Set_StageID except that it stores the dungeon id. currentStageID keeps its earlier
	/// value, and OnNO and Retry still send that value.
	/// </summary>
	public void Set_DungeonID(DungeonID _stageID){
		selectClose = false;
		
		CheckChallengeMode(false);
		
		currentDungeonID = _stageID;
		cost = PlayerData.instance.lastgoldCost;
		key_cost = PlayerData.instance.lastkeyCost;
		Rebuild();
		
		PlayerData.instance.GetPlayerParty(ref PlayerParty);
		
		// Same broken-gear replacement as in Set_StageID: the same skip rules, the same id
		// remapping, and the same best-star-then-durability pick from the inventory.
		for(int ii=0;ii<PlayerParty.Count;ii++){
			for(int i=0;i<PlayerParty[ii].heroinven.item.Count;i++){
				if((int)PlayerParty[ii].heroinven.item[i].itemID>2000){
					continue;
				}
				if(PlayerParty[ii].heroinven.item[i].isbaseitem && (int)PlayerParty[ii].heroinven.item[i].star==0){
					continue;
				}
				if(PlayerParty[ii].heroinven.item[i].durability>0){
					continue;
				}
				Debug.Log(PlayerParty[ii].unitID.ToString()+" Item Broken!! - "+PlayerParty[ii].heroinven.item[i].ToString());
				ItemID itemid = PlayerParty[ii].heroinven.item[i].itemID;
				if((int)itemid>=1000 && (int)itemid<=1040){
					string name = itemid.ToString();
					name = name.Substring(2,name.Length-2);
					itemid=(ItemID)Enum.Parse( typeof(ItemID), name );
				}
				
				ItemUI baseitem = new ItemUI(itemid,-1);
				baseitem.durability = 10;
				baseitem.star = ItemStar.Base;
				baseitem.isbaseitem = ItemUI.Check_BaseItem(itemid);
				bool bexist = false;
				for(int j=0;j<PlayerData.instance.Have_inventory.item.Count;j++){
					ItemUI __item = new ItemUI(PlayerData.instance.Have_inventory.item[j].itemID,-1);
					__item.durability = PlayerData.instance.Have_inventory.item[j].durability;
					__item.star = PlayerData.instance.Have_inventory.item[j].star;
					__item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[j].itemID);
					if(__item.itemID == itemid){
						bexist=true;
						bool bfind = false;
						int idx = j;
						for(int k=0;k<PlayerData.instance.Have_inventory.item.Count;k++){
							if(PlayerData.instance.Have_inventory.item[k].itemID==__item.itemID){
								if(PlayerData.instance.Have_inventory.item[k].star > __item.star){
									bfind=true;
									__item = new ItemUI(PlayerData.instance.Have_inventory.item[k].itemID,-1);
									__item.durability = PlayerData.instance.Have_inventory.item[k].durability;
									__item.star = PlayerData.instance.Have_inventory.item[k].star;
									__item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[k].itemID);
									idx=k;
								}else if(PlayerData.instance.Have_inventory.item[k].star == __item.star && (int)PlayerData.instance.Have_inventory.item[k].durability > (int)__item.durability){
									bfind=true;
									__item = new ItemUI(PlayerData.instance.Have_inventory.item[k].itemID,-1);
									__item.durability = PlayerData.instance.Have_inventory.item[k].durability;
									__item.star = PlayerData.instance.Have_inventory.item[k].star;
									__item.isbaseitem = ItemUI.Check_BaseItem(PlayerData.instance.Have_inventory.item[k].itemID);
									idx=k;
								}
							}
						}
						__item.idx = (int)ItemDB.Get_ItemCategory(__item.itemID)-1;
						Debug.Log("Add Item - "+__item.ToString());
						PlayerParty[ii].heroinven.item.Add(__item);
						PlayerData.instance.Have_inventory.item.RemoveAt(idx);
						PlayerData.instance.ReSortHaveInventory();
						if(GameMain.instance.bNetworkPlayerData){
							PlayerData.instance.Save_HaveInventory_NET();
						}
						else{
							PlayerData.instance.Save_Have_inventory();
						}
						break;
					}
				}
				if(!bexist && baseitem.isbaseitem==true){
					baseitem.star = ItemStar.Base;
					baseitem.durability = 10;
					baseitem.idx = (int)ItemDB.Get_ItemCategory(baseitem.itemID)-1;
					Debug.Log("Add Item - "+baseitem.ToString());
					PlayerParty[ii].heroinven.item.Add(baseitem);
				}
				Debug.Log("Remove Item - "+PlayerParty[ii].heroinven.item[i].ToString());
				PlayerParty[ii].heroinven.item.RemoveAt(i);
				i--;
			}
			PlayerParty[ii].Apply_Inventory();
		}
		
		DeltaCloseTime = AutoCloseTime;
	}
	
	/// <summary>
	/// When the countdown crosses zero, OnNO runs once. DeltaCloseTime is then non-positive, so
	/// nothing fires again until a Set_ method resets it.
	/// </summary>
	public void Update(){
		if(DeltaCloseTime>0 && !selectClose)
		{
			DeltaCloseTime -=Time.deltaTime;
			if(DeltaCloseTime<=0)
				OnNO();
		}
	}
	/// <summary>
	/// Hides the gold cost widgets when Stageidx does not exceed currentStageidx, when the suppress
	/// chance card is active, or when cost is zero. Otherwise it shows the cost with a minus sign,
	/// so a cost of 300 reads "-300". The key cost is never displayed.
	/// </summary>
	public void Rebuild(){
		if(PlayerData.instance.Stageidx <= PlayerData.instance.currentStageidx){
			stageretry_cost_label.alpha = 0;
			stageretry_cost_icon.alpha  = 0;
			stageretry_cost.alpha = 0;
		}
		else{
			if(PlayerData.instance.currentChanceCard == ChanceCard.suppress_chancecard){
				stageretry_cost_label.alpha = 0;
				stageretry_cost_icon.alpha  = 0;
				stageretry_cost.alpha = 0;				
			}
			else{
				if(cost==0){
					stageretry_cost_label.alpha = 0;
					stageretry_cost_icon.alpha  = 0;
					stageretry_cost.alpha = 0;
				}
				else{
					stageretry_cost_label.alpha = 1;
					stageretry_cost_icon.alpha  = 1;
					stageretry_cost.alpha = 1;
					stageretry_cost.text = "-"+cost.ToString();	
				}
			}
		}		
	}
	/// <summary>
	/// Reports an away-match result for league or defend battles before anything else, and clears
	/// ChallengeMode whichever path follows.
	/// </summary>
	public void OnYES(){
		selectClose = true;
		if(PlayerData.instance.bLeague){
			Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(GameMain.instance.oppName, CONSTANT.E_AWAYMATCH.LEAGUE, CONSTANT.E_AWAYMATCH_RESULT.WIN, 1);	
		}else if(PlayerData.instance.bDefend){
			Singleton<MDNetwork>.Instance.WebRequestSaveAwayMath(PlayerData.instance.GetSetInvasionAttackerName, CONSTANT.E_AWAYMATCH.INVASION, CONSTANT.E_AWAYMATCH_RESULT.WIN, 1);
		}
		PlayerData.instance.ChallengeMode = false;
		
		// A challenge battle does not retry. It saves the result and registers the callback that
		// performs the scene change once the save completes.
		if ( PlayerData.instance.GetSetChallengeModeBattleFalg == true )
		{			
			Singleton<MDNetwork>.Instance.WebRequestSaveChallengeResult( PlayerData.instance.Playername, 1 );			
			Singleton<MDNetwork>.Instance.CallbackSaveChallengeResult = CallbackSaveChallengeResult;
			
			ChallengeMode.GetSetWiningStreak = false;
		}
		else
		{
			
			// Checked in order: a non-dungeon stage with Stageidx not above currentStageidx costs
			// only keys (nothing when defending); dungeon 1 during a bandit outbreak is free; the
			// suppress chance card costs only keys; every other case needs both keys and gold.
			if(!PlayerData.instance.bDungeon && PlayerData.instance.Stageidx <= PlayerData.instance.currentStageidx){
				if(PlayerData.instance.bDefend){
					Retry();
				}else{
					if(PlayerData.instance.key >= key_cost){
						PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);
						Retry();
					}else{
						// Reopening the countdown lets the panel still close itself while the
						// warning is up.
						selectClose = false;
						warningPage.gameObject.SetActiveRecursively(true);
						warningPage.Set("waring_lesskey_title_ingame","waring_lesskey_desc_ingame",true);	
					}
				}
			}
			else if(PlayerData.instance.bDungeon && PlayerData.instance.BanditOutbreak && PlayerData.instance.Dungeonidx==1){
				Retry();
			}
			else if(PlayerData.instance.currentChanceCard == ChanceCard.suppress_chancecard){
				if(PlayerData.instance.key >= key_cost){
					PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);
					Retry();
				}else{
					selectClose = false;
					warningPage.gameObject.SetActiveRecursively(true);
					warningPage.Set("waring_lesskey_title_ingame","waring_lesskey_desc_ingame",true);	
				}
			}
			else{
				// Example: key 3, key_cost 1, gold 500, cost 300 leaves gold 200 and key 2, then
				// retries. Without enough of either, the matching warning appears instead.
				if(PlayerData.instance.key >= key_cost){
					if(PlayerData.instance.gold>=cost){
						// Gold is subtracted locally on both paths, and the spend is added to
						// today_etc_subgold. The networked path then reports it under a dungeon or
						// stage source.
						PlayerData.instance.gold-=cost;
						PlayerData.instance.today_etc_subgold += cost;
						if(GameMain.instance.bNetworkPlayerData){
							if(PlayerData.instance.bDungeon){
								PlayerData.instance.Save_Gold_NET(EGoldSource.GS_DUNGEON_MINUS, cost);
							}else{
								PlayerData.instance.Save_Gold_NET(EGoldSource.GS_STAGE_MINUS, cost);	
							}
							PlayerData.instance.UseKey_NET(PlayerData.instance.key, key_cost);	
						}
						else{
							// Offline, the key count drops here and both values are saved locally.
							// The networked path passes the current key count and the cost to
							// UseKey_NET instead.
							PlayerData.instance.key-=key_cost;
							PlayerData.instance.Gold_Save();
							PlayerData.instance.Key_Save();
						}
						// Sets KeyManager's rebuild flag after keys were spent.
						KeyManager.instance.bRebuild=true;
						Retry();
					}else{
						selectClose = false;
						warningPage.gameObject.SetActiveRecursively(true);
						warningPage.Set("waring_lessgold_title_ingame","waring_lessgold_desc_ingame",true);
					}
				}else{
					selectClose = false;
					warningPage.gameObject.SetActiveRecursively(true);
					warningPage.Set("waring_lesskey_title_ingame","waring_lesskey_desc_ingame",true);
				}
			}
			
		}
	}
	/// <summary>
	/// Leaving after a friend summon with recommandFriend set opens the invite page with the
	/// friend's name and only hides this panel. In every other case a plain stage reports a result
	/// of 0 and the game loads the battle-end scene bound for the main scene.
	/// </summary>
	public void OnNO(){
		selectClose = true;
		if(PlayerData.instance._currentSummonID == SummonID.Friend && PlayerData.instance.recommandFriend){
			
			string name = PlayerData.instance._currentSummonFriend.Name;
			InvitePage.gameObject.SetActiveRecursively(true);
			InvitePage.OnOpen();
			InvitePage.Set( name);
			PlayerData.instance._currentSummonID = SummonID.None;
			PlayerData.instance.currentStageOppLeagueItem.Clear();
			PlayerData.instance._currentSummonFriend = null;
			this.gameObject.SetActiveRecursively(false);
		}else{
			if(!PlayerData.instance.bLeague && !PlayerData.instance.bDungeon && !PlayerData.instance.bDefend){
				Singleton<MDNetwork>.Instance.WebRequestStageResult((int)currentStageID, 0);
			}
			PlayerData.instance._currentSummonID = SummonID.None;
			PlayerData.instance.currentStageOppLeagueItem.Clear();
			PlayerData.instance._currentSummonFriend = null;
			PlayerData.instance.TargetScene = SceneID.MainScene;
			SceneChangeManager.instance.SceneChange(SceneID.LoadingBattleEnd);
			GameMain.instance.levelNameForQuit = "LoadingforBattleEnd";
			this.gameObject.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Clears the summon state and moves every stacked reward item into the inventory. Because
	/// RemoveAt(i) is followed by i--, index 0 is taken each pass and items move in their original
	/// order. Each inventory entry's idx is then renumbered to its list position.
	/// </summary>
	public void Retry(){
		PlayerData.instance._currentSummonID = SummonID.None;
		PlayerData.instance.currentStageOppLeagueItem.Clear();
		PlayerData.instance._currentSummonFriend = null;
		for(int i=0;i<PlayerData.instance.Stack_rewardItem.item.Count;i++){
			PlayerData.instance.Have_inventory.item.Add(PlayerData.instance.Stack_rewardItem.item[i]);
			PlayerData.instance.Stack_rewardItem.item.RemoveAt(i);
			i--;
			for(int j=0;j<PlayerData.instance.Have_inventory.item.Count;j++){
				PlayerData.instance.Have_inventory.item[j].idx=j;
			}
		}
		
		// League, dungeon and defend battles send no stage result. A plain stage reports a result
		// of 0 before the object factory is cleared and the local battle reloads.
		if(!PlayerData.instance.bLeague && !PlayerData.instance.bDungeon && !PlayerData.instance.bDefend){
			Singleton<MDNetwork>.Instance.WebRequestStageResult((int)currentStageID, 0);
		}
		GameMain.instance.OBJFACTORY.ClearObjectFactory();
		PlayerData.instance.TargetScene = SceneID.BattleScene;
		SceneChangeManager.instance.SceneChange(SceneID.LoadingforLocalBattle);
		GameMain.instance.levelNameForQuit = "LoadingforStageBattle";
		this.gameObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Closing or going back counts as declining the retry.
	/// </summary>
	public void CloseOrBack_SendMessage()
	{
		OnNO ();
	}
	
  	/// <summary>
  	/// Hands the panel's GameObject to the IpanelDepthManager interface.
  	/// </summary>
  	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
}
