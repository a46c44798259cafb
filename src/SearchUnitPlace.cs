/*
 * Runs the place-picking step of a unit search. Set stores the search kind, currency and price.
 * Rebuild then hides the main-screen icons and marks which place buttons are unlocked and which
 * hold a Veteran or Elite unit. A place click opens the confirm page. Confirm_Yes checks the
 * balance, and Apply_Item hands the selection to the random slot pack and sends the search
 * request. Currency is deducted only when the reply reaches SearchProcess_Return, the callback
 * that Start registers. That callback then either starts the slot spin or closes the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class SearchUnitPlace : MonoBehaviour , IpanelDepthManager
{
	public NoticeListManager NoticeListMan;
	public NoticeListManagerMain NoticeListManMain;
	public MainIconStore Storebutton;
	public MainIconFriend Friendbutton;
	public MainIconAchivement Achivebutton;
	public MainIconInventory Inventory_Button;
	public TaxCollectManager taxcollectMan;
	public MainIconGift servergift_button;
	public Main mainUI;
	
	/// <summary>
	/// Search kind, currency and price come from Set and are passed unchanged to the confirm page,
	/// the slot pack and the search request.
	/// </summary>
	public SearchID _SelectSearchID;
	/// <summary>
	/// Each place handler writes this before calling Try_Search, so the confirm page and Apply_Item
	/// see the place clicked last.
	/// </summary>
	public SearchPlaceID _SelectPlaceID;

	public Buytype _SelectBuyType;
	public int _SelectPrice;

	public Warning warningPage;
	public Confirm_Place confirmPage;

	/// <summary>
	/// The index order must follow SearchPlaceID. Rebuild reads entry (int)id - 1, and the handlers
	/// use index 0 for Kingdom through 6 for Seaside. Each button's GameObject name must also equal
	/// its enum name, because unlocking matches on ToString().
	/// </summary>
	public List<Transform> PlaceButtons = new List<Transform>();

	public List<SearchPlaceID> UnlockPlace = new List<SearchPlaceID>();

	public RandomSlotPackManager RandomSlotPackMan;

	/// <summary>
	/// Each place handler sets this. It is true only when that place's rarity sprite is visible and
	/// shows star3, the marker Rebuild gives to Elite units.
	/// </summary>
	public bool iselite = false;

	public AudioClip SearchPlaceClick_Sound;
	public AudioClip Spin_Sound;
	
	/// <summary>
	/// Back or close requests from the panel depth manager take the full OnClose path, which
	/// restores the main-screen icons.
	/// </summary>
	void IpanelDepthManager.CloseOrBack_SendMessage(){ OnClose(); }

	// Use this for initialization
	public void Start ()
	{
		// Every search reply from MDNetwork is routed to SearchProcess_Return, so the deduction
		// and the spin there depend on this panel having started.
		MDNetwork.Instance.SearchProcess = SearchProcess_Return;
	}

	public void OnDestroy()
	{
	}

	public void Set(SearchID _selectSearchID, Buytype _BuyType, int Price)
	{
		// Marks the place-picking mode as active. OnClose and OnClose_forNext both clear it again.
		PlayerData.instance.unitsearchplacemode = true;
		_SelectSearchID = _selectSearchID;
		_SelectBuyType = _BuyType;
		_SelectPrice = Price;

		Rebuild ();
	}

	/// <summary>
	/// Redraws every place button in three passes. It resets all buttons to locked and blank,
	/// unlocks the places the current stage allows, then stars the places that hold a unit.
	/// Confirm_No also calls it, which clears the icon that a click had shown.
	/// </summary>
	public void Rebuild()
	{
		NoticeListMan.gameObject.SetActiveRecursively(false);
		NoticeListManMain.gameObject.SetActiveRecursively(false);
		Storebutton.OnHide ();
		Achivebutton.OnHide ();
		Friendbutton.OnHide ();
		Inventory_Button.OnHide ();
		taxcollectMan.OnHide();
		servergift_button.OnHide();
		
		// Reset pass: the lock is shown, the other sprites are hidden and the icon's collider is
		// turned off, so a locked place cannot be clicked.
		for(int i = 0; i < PlaceButtons.Count; i++) {
			Utilities.FindComponent<UISprite>(PlaceButtons[i], "rarity").alpha = 0f;
			Utilities.FindComponent<UISprite>(PlaceButtons[i], "icon").alpha = 0f;
			Utilities.FindComponent<UISprite>(PlaceButtons[i], "lock").alpha = 1f;
			Utilities.FindComponent<UISprite>(PlaceButtons[i], "label_icon").alpha = 0f;
			Utilities.FindComponent<BoxCollider>(PlaceButtons[i], "icon").enabled = false;
		}

		UnlockPlace.Clear ();
		// The list is replaced by what StageManager returns for the current stage index. Matching
		// is by name, so an unlocked place with no button of that name stays locked.
		UnlockPlace =	StageManager.Can_Unlock_Place((StageID)PlayerData.instance.currentStageidx);

		for(int i = 0; i < UnlockPlace.Count; i++) {
			for(int j = 0; j < PlaceButtons.Count; j++) {
				if(UnlockPlace[i].ToString() == PlaceButtons[j].name) {
					Utilities.FindComponent<UISprite>(PlaceButtons[j], "lock").alpha = 0f;
					Utilities.FindComponent<UISprite>(PlaceButtons[j], "label_icon").alpha = 1f;
					Utilities.FindComponent<BoxCollider>(PlaceButtons[j], "icon").enabled = true;
				}
			}
		}
		
		// Only units that have a place get a star: Veteran shows star2, Elite shows star3, and any
		// other rarity hides it. When several units share a place, the last one in unitComaDatas
		// wins. For example, an Elite followed by a lower-rarity unit at Forest leaves
		// PlaceButtons[1] without a star.
		for(int j = 0; j < PlayerData.instance.unitComaDatas.Count; j++) {
			if(PlayerData.instance.unitComaDatas[j].searchPlaceID != SearchPlaceID.None) {
				if(PlayerData.instance.unitComaDatas[j].rarity == Rarity.Veteran) {
					Utilities.FindComponent<UISprite>(PlaceButtons[(int)PlayerData.instance.unitComaDatas[j].searchPlaceID - 1], "rarity").alpha = 1f;
					Utilities.FindComponent<UISprite>(PlaceButtons[(int)PlayerData.instance.unitComaDatas[j].searchPlaceID - 1], "rarity").spriteName = "star2";
				} else if(PlayerData.instance.unitComaDatas[j].rarity == Rarity.Elite) {
					Utilities.FindComponent<UISprite>(PlaceButtons[(int)PlayerData.instance.unitComaDatas[j].searchPlaceID - 1], "rarity").alpha = 1f;
					Utilities.FindComponent<UISprite>(PlaceButtons[(int)PlayerData.instance.unitComaDatas[j].searchPlaceID - 1], "rarity").spriteName = "star3";
				}
				else
				{
					Utilities.FindComponent<UISprite>(PlaceButtons[(int)PlayerData.instance.unitComaDatas[j].searchPlaceID - 1], "rarity").alpha = 0f;
				}
			}
		}
	}

	/// <summary>
	/// All seven place handlers follow the same steps with their own button index. Each picks the
	/// place, derives iselite from the star, shows the icon and opens the confirm page. Only
	/// Kingdom also advances the tutorial.
	/// </summary>
	public void OnKingdom ()
	{
		_SelectPlaceID = SearchPlaceID.Kingdom;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [0], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [0], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[0], "icon").alpha = 1f;
		Try_Search ();
	
		// Tutorial_EventHandler_2
		if( PlayerData.instance.tutorial_doneIdx[4] == 4)
		{
			if(PlayerData.instance.tutorialDB == null) 
			{
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			}
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 4);
			TutorialManager.instance.OnOk();
		}
	}

	public void OnForest ()
	{
		_SelectPlaceID = SearchPlaceID.Forest;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [1], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [1], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[1], "icon").alpha = 1f;
		Try_Search ();
	}

	public void OnDesert ()
	{
		_SelectPlaceID = SearchPlaceID.Desert;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [2], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [2], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[2], "icon").alpha = 1f;
		Try_Search ();
	}

	public void OnVolcano ()
	{
		_SelectPlaceID = SearchPlaceID.Volcano;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [3], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [3], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[3], "icon").alpha = 1f;
		Try_Search ();
	}

	public void OnPlateau ()
	{
		_SelectPlaceID = SearchPlaceID.Plateau;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [4], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [4], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[4], "icon").alpha = 1f;
		Try_Search ();
	}

	public void OnValley ()
	{
		_SelectPlaceID = SearchPlaceID.Valley;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [5], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [5], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[5], "icon").alpha = 1f;
		Try_Search ();
	}

	public void OnSeaside ()
	{
		_SelectPlaceID = SearchPlaceID.Seaside;
		if (Utilities.FindComponent<UISprite>(PlaceButtons [6], "rarity").alpha == 1f) {
			if (Utilities.FindComponent<UISprite>(PlaceButtons [6], "rarity").spriteName == "star3") {
				iselite = true;
			} else {
				iselite = false;
			}
		} else {
			iselite = false;
		}
		Utilities.FindComponent<UISprite>(PlaceButtons[6], "icon").alpha = 1f;
		Try_Search ();
	}

	/// <summary>
	/// Opens the confirm page for the place just picked. Its _target points at this panel;
	/// Confirm_No and both close methods clear it again.
	/// </summary>
	public void Try_Search()
	{
		if(SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(SearchPlaceClick_Sound);
		}
		confirmPage.gameObject.SetActiveRecursively(true);
		confirmPage.Set (_SelectPlaceID, _SelectSearchID);
		confirmPage._target = this.transform;
	}

	/// <summary>
	/// Only checks that the balance covers _SelectPrice; nothing is deducted here. For example,
	/// gold 900 against a price of 1000 shows the gold warning and returns to the place list
	/// through Confirm_No. A buy type other than the five handled here does nothing.
	/// </summary>
	public void Confirm_Yes()
	{
		if (_SelectBuyType == Buytype.gameGold) {
			if (PlayerData.instance.gold >= _SelectPrice) {
					Apply_Item ();
				
				// Gold and cash searches count toward HeadHunter only for the two rare search
				// kinds. The counter is saved locally or over the network according to
				// bNetworkPlayerData, and then the achievement is rechecked.
				if(_SelectSearchID == SearchID.RareSearch || _SelectSearchID == SearchID.RareMoreSearch) {
					PlayerData.instance.Achivement_value[1]++;
				
					if(!GameMain.instance.bNetworkPlayerData) {
						PlayerData.instance.Save_One_Achivement(AchivementID.HeadHunter);
					} else {
						PlayerData.instance.Save_Achvmnt_HeadHunter_NET();
					}
					PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HeadHunter);
				}
			} else {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessgold_title_searchunit", "waring_lessgold_desc_searchunit", true);
	
				Confirm_No();
			}
		} else if (_SelectBuyType == Buytype.CashItem) {
			if (PlayerData.instance.cash >= _SelectPrice) {
				Apply_Item ();
				
				if(_SelectSearchID == SearchID.RareSearch || _SelectSearchID == SearchID.RareMoreSearch) {
					PlayerData.instance.Achivement_value[1]++;
					
					if(!GameMain.instance.bNetworkPlayerData) {
						PlayerData.instance.Save_One_Achivement(AchivementID.HeadHunter);
					} else {
						PlayerData.instance.Save_Achvmnt_HeadHunter_NET();
					}
					PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HeadHunter);
				}
			} else {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lesscash_title_searchunit", "waring_lesscash_desc_searchunit", true);
	
				Confirm_No();
			}
		} else if (_SelectBuyType == Buytype.HonorPoint) {
			if (PlayerData.instance.honor >= _SelectPrice) {
				Apply_Item ();
				
				// Honor searches count toward HeadHunter only for the two honor search kinds.
				if(_SelectSearchID == SearchID.HonorNormalSearch || _SelectSearchID == SearchID.HonorMoreSearch) {
					PlayerData.instance.Achivement_value[1]++;
			
					if(!GameMain.instance.bNetworkPlayerData) {
						PlayerData.instance.Save_One_Achivement(AchivementID.HeadHunter);
					} else {
						PlayerData.instance.Save_Achvmnt_HeadHunter_NET();
					}
					PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.HeadHunter);
				}
			} else {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("HonorPointWarninig", "HonorPointWarninigDesc", true);
				
				Confirm_No();
			}
		} else if (_SelectBuyType == Buytype.KnightSupport_Coupon) {
			// Coupon searches skip the achievement count.
			if (PlayerData.instance.KnightSupportCount >= _SelectPrice) {
					Apply_Item ();
			} else {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessknightcoupon_title_searchunit", "waring_lessknightcoupon_desc_searchunit", true);

				Confirm_No();
			}
		} else if (_SelectBuyType == Buytype.HeroSupport_Coupon) {
			if (PlayerData.instance.HeroSupportCount >= _SelectPrice) {
					Apply_Item ();
			} else {
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessherocoupon_title_searchunit", "waring_lessherocoupon_desc_searchunit", true);

				Confirm_No();
			}
		}
	}

	/// <summary>
	/// Hides this panel without restoring the main icons, then arms the slot pack. It copies the
	/// selection over, resets the pack's index and animation flags, and calls its Start again
	/// before the request goes out.
	/// </summary>
	public void Apply_Item()
	{
		OnClose_forNext ();

		RandomSlotPackMan.gameObject.SetActiveRecursively(true);
		PlayerData.instance.RandomSlotmode = true;

		RandomSlotPackMan.selectModeID = _SelectSearchID;
		RandomSlotPackMan._selectPlaceID = _SelectPlaceID;
		RandomSlotPackMan.selectBuytype = _SelectBuyType;
		RandomSlotPackMan.selectPrice = _SelectPrice;
		
		RandomSlotPackMan.index = 0;
		RandomSlotPackMan.bshowup = false;
		RandomSlotPackMan.SlotAnim = false;
		RandomSlotPackMan.Start();

		// The last argument marks this as the tutorial request while tutorial slot 4 is at step 5.
		if(PlayerData.instance.tutorial_doneIdx[4] == 5) {
			MDNetwork.Instance.WebRequestProcessSearch(_SelectSearchID, _SelectPlaceID, true);
		} else {
			MDNetwork.Instance.WebRequestProcessSearch(_SelectSearchID, _SelectPlaceID, false);
		}
	}


	/// <summary>
	/// Applies the price from the reply, not _SelectPrice, according to the reply's buy type. Gold
	/// and cash are subtracted and their displays rebuilt, and gold is also added to
	/// today_etc_subgold. For honor, the current total and the price go to the honor animation.
	/// </summary>
	public void SearchProcess_Return(ReceiveUnit kReceive)
	{
		if (kReceive.eBuytype == Buytype.gameGold) {
			PlayerData.instance.gold -= kReceive.iPrice;
			PlayerData.instance.today_etc_subgold += kReceive.iPrice;
			GoldManager.instance.Rebuild ();
		} else if (kReceive.eBuytype == Buytype.CashItem) {
			PlayerData.instance.cash -= kReceive.iPrice;
			CashManager.instance.Rebuild ();
		} else if (kReceive.eBuytype == Buytype.HonorPoint) {
			HonorManager.Instance.SetHonorPointForAnimation(PlayerData.instance.honor, kReceive.iPrice);
		}
       
		// A reply with buy type None, no chance card and no tutorial flag starts no spin: the slot
		// pack is hidden and the panel closes. Otherwise the spin sound plays, the tutorial
		// advances if it is at step 5, and ReadySlot receives the reply.
		if (kReceive.eBuytype == Buytype.None && !kReceive.bUseChanceCard && !kReceive.bIsTutorial) {
			RandomSlotPackMan.gameObject.SetActiveRecursively(false);
			PlayerData.instance.RandomSlotmode = false;
			OnClose();
		}
		else {
			if(SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(Spin_Sound);
			}
			
			if(PlayerData.instance.tutorial_doneIdx[4] == 5) {
				if(PlayerData.instance.tutorialDB == null) 
				{
					PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
				}
				TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 5);
				TutorialManager.instance.OnOk();
			}

			RandomSlotPackMan.ReadySlot (kReceive);
		}
	}

	/// <summary>
	/// Also runs after a failed balance check, so the player returns to a freshly rebuilt place
	/// list.
	/// </summary>
	public void Confirm_No()
	{
		confirmPage._target = null;
		confirmPage.gameObject.SetActiveRecursively(false);
		Rebuild ();
	}

	/// <summary>
	/// Hides the panel and the confirm page but keeps the main-screen icons and notice lists hidden
	/// while the slot pack runs. OnClose is the path that restores them.
	/// </summary>
	public void OnClose_forNext()
	{
		PlayerData.instance.unitsearchplacemode = false;
		confirmPage.gameObject.SetActiveRecursively(false);
		confirmPage._target = null;
		gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Restores what Rebuild hid. The store button comes back only once StoreTutorialDone is set.
	/// </summary>
	public void OnClose()
	{
		// Open Up the NoticeList and Storebutton
		if(PlayerData.instance.StoreTutorialDone) {
			Storebutton.OnShow();
		}
		mainUI.DisableIconByMachine(true);

		Achivebutton.OnShow ();
		Friendbutton.OnShow ();
		Inventory_Button.OnShow ();
		taxcollectMan.OnShow();
		servergift_button.OnShow();

		// The stage re-zoom needs a StageManager under InGame Root/00 - Table. If that node lacks
		// the component, the method logs an error and returns early, leaving the notice lists and
		// this panel as they were.
		GameObject IngameRoot = Singleton<SceneManager>.Instance.GetScene("InGame Root");

		StageManager _StageMan = IngameRoot.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();
		if(_StageMan == null)
		{
			Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
			return;
		}
		_StageMan.Set_CurrentStageZoom();

		PlayerData.instance.unitsearchplacemode = false;
		NoticeListMan.gameObject.SetActiveRecursively(true);
		NoticeListMan.Rebuild();

		NoticeListManMain.gameObject.SetActiveRecursively(true);
		NoticeListManMain.Rebuild();

		confirmPage.gameObject.SetActiveRecursively(false);
		confirmPage._target = null;
		gameObject.SetActiveRecursively(false);
	}

	public GameObject GetGameobject() { return gameObject; }
}
