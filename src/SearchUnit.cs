/*
 * Runs a unit-search screen in a fixed order. OnOpen hides the main HUD, moves the camera and
 * shows the robot arms, then Wait_Show_SelectMade waits three seconds, shows the mode selector and
 * asks the network for prices. RecivePriceData fills each PackUI with its price and whether the
 * player can afford it, stores the six rate lists and sets reciveData, which Try_Buy waits on.
 * Try_Buy reacts to the current selection, Confirm_Yes checks the balance again and starts
 * Show_SelectPlace with the camera zoom, and OnClose restores the HUD. The selection fields
 * _SelectSearchID, _SelectBuyType and _SelectPrice are only read in this class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Implements IpanelDepthManager through the explicit CloseOrBack_SendMessage and the public
/// GetGameobject.
/// </summary>
public class SearchUnit : MonoBehaviour, IpanelDepthManager {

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
	/// Each entry is matched by its ID against SearchID values. An entry whose ID is not one of the
	/// six handled keeps its old price but is still rebuilt.
	/// </summary>
	public List<PackUI> PackUIList = new List<PackUI>();
	/// <summary>
	/// Together with _SelectBuyType and _SelectPrice, this is read by Try_Buy, Confirm_Yes and
	/// Show_SelectPlace but never assigned by any method here.
	/// </summary>
	public SearchID _SelectSearchID;
	public Buytype _SelectBuyType;
	public int _SelectPrice;
	public Warning warningPage;
	public Confirm confirmPage;
	public GameObject Robot_arm1;
	public GameObject Robot_arm2;
	public GameObject Robot_arm3;
	public GameObject SelectMode;
	public SearchUnitPlace _SearchPlace;
	public AudioClip SearchModeClick_Sound;
	public AudioClip ArmMove_Sound;
	public AudioClip SearchSpawn_Sound;
	public UILabel serachdesc;
	public GameObject serachdescObj;
	public UISprite star1_ratio_icon;
	public UISprite star2_ratio_icon;
	public UISprite star3_ratio_icon;
	public UISprite star4_ratio_icon;
	public UISprite star5_ratio_icon;
	public UISprite star6_ratio_icon;
	public GameObject SearchCloseObj;
	public GameObject CloseObj;

	/// <summary>
	/// Try_Buy reads indices 0 to 5 of whichever list matches the selected mode, so that list needs
	/// at least six entries by then.
	/// </summary>
	private List<float> NormalSearchRatios = new List<float>();
	private List<float> NormalMoreSearchRatios = new List<float>();
	private List<float> RareSearchRatios = new List<float>();
	private List<float> RareMoreSearchRatios = new List<float>();

	private List<float> KnightSearchRatios = new List<float>();
	private List<float> HeroSearchRatios = new List<float>();

	/// <summary>
	/// Gates Try_Buy. OnOpen and WebRequestGetPrice set it false, and it becomes true only at the
	/// end of RecivePriceData.
	/// </summary>
	private bool reciveData = false;

	private List<float> m_HonorNormalSearchRatios 	= new List<float>();
	private List<float> m_HonorMoreSearchRatios 	= new List<float>();

	/////////////////////////////////////////

	void IpanelDepthManager.CloseOrBack_SendMessage()
	{
		// The back request is ignored while the child named ModeSelect is inactive.
		if(transform.FindChild("ModeSelect").gameObject.activeSelf)
		{
			OnClose();
		}
	}

	/////////////////////////////////////////
	public void WebRequestGetPrice()
	{
		// The flag and the lists are cleared first, so Try_Buy does nothing until the new reply
		// has been fully applied.
		reciveData = false;

		NormalSearchRatios.Clear();
		NormalMoreSearchRatios.Clear();
		RareSearchRatios.Clear();
		RareMoreSearchRatios.Clear();

		KnightSearchRatios.Clear();
		HeroSearchRatios.Clear();

		m_HonorNormalSearchRatios.Clear();
		m_HonorMoreSearchRatios.Clear();

		////// [NETWORK] ////////////////
		Singleton<MDNetwork>.Instance.RecivePrice_Load_Pass += RecivePriceData;
		// The handler is subscribed before the request is sent, and RecivePriceData unsubscribes
		// itself, so each request adds exactly one handler.
		Singleton<MDNetwork>.Instance.WebRequestSearchPrice();
	}

	// recive gold, cash price
	public void RecivePriceData(int _NormalSearchPrice, int _NormalMoreSearchPrice, 
	                            int _RareSearchPrice, int _RareMoreSearchPrice, 
	                            int _KnightSearchPrice, int _HeroSearchPrice,
	                            int _PlayercurrentKnightSupportCount, int _PlayercurrentHeroSupportCount,
	                            List<float> _NormalSearchRatios, List<float> _NormalMoreSearchRatios, 
	                            List<float> _RareSearchRatios, List<float> _RareMoreSearchRatios,
	                            List<float> _KnightSearchRatios, List<float> _HeroSearchRatios,
	                            int _honorNormalSearchPrice,                   // 명예 일반 검색가격
	                            int _honorMoreSearchPrice,                     // 명예 심화 검색가격
	                            List<float> _HonorNormalSearchRatiosList,      // 명예 일반 검색 확률 리스트
	                            List<float> _HonorMoreSearchRatiosList,        // 명예 심화 검색 확률 리스트
	                            int _currentHonorPoint)                        // 유저가 가진 명예 갯수
	{
		//received price
		Singleton<MDNetwork>.Instance.RecivePrice_Load_Pass -= RecivePriceData;

		// The server's counts overwrite local PlayerData first. Gold and cash checks below read
		// PlayerData, while honor is checked against the parameter directly.
		PlayerData.instance.KnightSupportCount = _PlayercurrentKnightSupportCount;
		PlayerData.instance.HeroSupportCount = _PlayercurrentHeroSupportCount;
		PlayerData.instance.honor = _currentHonorPoint;

		// The text changes from the waiting message to the done message, but the description
		// object stays hidden until Try_Buy shows it for a chosen mode.
		serachdesc.text = Localization.instance.Get("WaitDone_SearchPrice");
		serachdescObj.SetActiveRecursively(false);
		CloseObj.SetActiveRecursively(true);

		foreach(PackUI tpackui in PackUIList)
		{
			// bcanbuy is only ever set true in this loop. Wait_Show_SelectMade resets every entry
			// to false beforehand. With gold 500, a NormalSearch price of 300 sets it true, while
			// a price of 600 leaves it false.
			tpackui.bselect = false;

			if(tpackui.ID == SearchID.NormalSearch)
			{
				tpackui.price = _NormalSearchPrice;
				if(PlayerData.instance.gold >= tpackui.price)
					tpackui.bcanbuy = true;
				tpackui.count = 0;
			}
			else if(tpackui.ID == SearchID.NormalMoreSearch)
			{
				tpackui.price = _NormalMoreSearchPrice;
				if(PlayerData.instance.gold >= tpackui.price)
					tpackui.bcanbuy = true;
				tpackui.count = 0;
			}
			else if(tpackui.ID == SearchID.RareSearch)
			{
				tpackui.price = _RareSearchPrice;
				if(PlayerData.instance.cash >= tpackui.price)
					tpackui.bcanbuy = true;
				tpackui.count = 0;
			}			
			else if(tpackui.ID == SearchID.RareMoreSearch)
			{
				tpackui.price = _RareMoreSearchPrice;
				if(PlayerData.instance.cash >= tpackui.price)
					tpackui.bcanbuy = true;
				tpackui.count = 0;
			}
			else if(tpackui.ID == SearchID.HonorNormalSearch)
			{
				tpackui.price = _honorNormalSearchPrice;
				if(_currentHonorPoint >= tpackui.price)
					tpackui.bcanbuy = true;
				// Honor packs get count equal to their price, while gold and cash packs get a
				// count of 0.
				tpackui.count = tpackui.price;
			}
			else if(tpackui.ID == SearchID.HonorMoreSearch)
			{
				tpackui.price = _honorMoreSearchPrice;
				if(_currentHonorPoint >= tpackui.price)
					tpackui.bcanbuy = true;
				tpackui.count = tpackui.price;
			}

			// Runs for every entry, including those whose ID matched no branch.
			tpackui.Rebuild();
		}

		// The lists are kept by reference and replace the lists cleared in WebRequestGetPrice.
		NormalSearchRatios = _NormalSearchRatios;
		NormalMoreSearchRatios = _NormalMoreSearchRatios;
		RareSearchRatios = _RareSearchRatios;
		RareMoreSearchRatios = _RareMoreSearchRatios;
		KnightSearchRatios = _KnightSearchRatios;
		HeroSearchRatios = _HeroSearchRatios;

		m_HonorNormalSearchRatios = _HonorNormalSearchRatiosList;
		m_HonorMoreSearchRatios = _HonorMoreSearchRatiosList;

		// Set last, so Try_Buy never sees prices or rates that are only partly applied.
		reciveData = true;
	}


	public void OnOpen()
	{
		// Hides the exit popup if it is showing. GameObject.Find only finds an active "04 -
		// SubUI".
		if(GameObject.Find("04 - SubUI").transform.FindChild("ExitPopup").gameObject.activeSelf)
			GameObject.Find("04 - SubUI").transform.FindChild("ExitPopup").gameObject.SetActive(false);

		// Blocks Try_Buy until the price request started later by Wait_Show_SelectMade has been
		// answered.
		reciveData = false;

		// Paired with DisableIconBySerchUnit(true) in OnClose.
		mainUI.DisableIconBySerchUnit(false);

		if(SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(ArmMove_Sound);		

		NoticeListMan.gameObject.SetActiveRecursively(false);
		NoticeListManMain.gameObject.SetActiveRecursively(false);
		// Turned back on in OnClose.
		Main_MainCamea.instance.SetPlanMeshControll(false);
		Storebutton.OnHide();
		Achivebutton.OnHide();
		Friendbutton.OnHide();
		Inventory_Button.OnHide();
		taxcollectMan.OnHide();
		servergift_button.OnHide();

		foreach (Renderer r in Robot_arm1.GetComponentsInChildren<Renderer> ()) {
			r.enabled = true;
		}
		foreach (Renderer r in Robot_arm2.GetComponentsInChildren<Renderer>()) {
			r.enabled = true;
		}
		foreach (Renderer r in Robot_arm3.GetComponentsInChildren<Renderer>()) {
			r.enabled = true;
		}

		PlayerData.instance.unitsearchmode = true;

		// Stores the camera pose before moving it. OnClose does not read these back; it resets the
		// camera through StageManager.Set_CurrentStageZoom.
		Main_MainCamea.instance.Prev_MainCameraPos = Main_MainCamea.instance.transform.localPosition;
		Main_MainCamea.instance.Prev_MainCameraRot = Main_MainCamea.instance.transform.localRotation;
		Main_MainCamea.instance.Prev_MainCameraZoom = Main_MainCamea.instance.zoom;

		// Running tweens are stopped so they do not fight the snap. RotateTo with time 0 applies
		// the rotation at once.
		iTween.Stop(Main_MainCamea.instance.gameObject);
		Main_MainCamea.instance.transform.localPosition = new Vector3(98.27274f, 102.0464f, 98.21408f);
		iTween.RotateTo(Main_MainCamea.instance.gameObject, 
		                new Vector3(2.504287f, 35.57701f, 359.9702f), 0f);
		
		// Zoom and field of view are set to the same value.
		Main_MainCamea.instance.zoom = 43.3f;		
		Main_MainCamea.instance.transform.camera.fieldOfView = 43.3f;	
		
		ChatSystem.instance.OnClose();
		// The selector stays hidden during the wait. StartCoroutine by string needs the name to
		// match the method exactly.
		SelectMode.SetActiveRecursively(false);
		StartCoroutine("Wait_Show_SelectMade");
	}
	
	IEnumerator Wait_Show_SelectMade()
	{
		// The selector appears three seconds after OnOpen.
		yield return new WaitForSeconds(3f);

		if(SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(SearchSpawn_Sound);

		// Tutorial stage 1 fires Event_2 step 1 here. Try_Buy handles stage 2 and Show_SelectPlace
		// handles stage 3.
		if(PlayerData.instance.tutorial_doneIdx[4] == 1)
		{
			// TutorialDB is looked up by object name only on first use, then cached in PlayerData.
			if(PlayerData.instance.tutorialDB == null)
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 1);
			TutorialManager.instance.OnOk();
		}
		
		SelectMode.SetActiveRecursively(true);

		serachdesc.text = Localization.instance.Get("Wait_SearchPrice");
		serachdescObj.SetActiveRecursively(false);
		
		// Both the close and search buttons stay hidden until Try_Buy picks one for the current
		// selection.
		CloseObj.SetActiveRecursively(false);
		SearchCloseObj.SetActiveRecursively(false);

		// Every pack is reset to unaffordable and unselected so that RecivePriceData only has to
		// set the affordable ones.
		foreach(PackUI temppackui in PackUIList)
		{
			temppackui.bcanbuy = false;
			temppackui.bselect = false;
			temppackui.Rebuild();
		}

		// Sent last, after the UI is reset, so the reply fills a clean panel.
		WebRequestGetPrice();
	}
	
	/// <summary>
	/// Hides all three arms and tweens the camera to a local position over one second, ending
	/// quickly with easeOutExpo.
	/// </summary>
	public void Zoom_DetecterMap()
	{
		foreach (Renderer r in Robot_arm1.GetComponentsInChildren<Renderer> ()) {
			r.enabled = false;
		}
		foreach (Renderer r in Robot_arm2.GetComponentsInChildren<Renderer>()) {
			r.enabled = false;
		}
		foreach (Renderer r in Robot_arm3.GetComponentsInChildren<Renderer>()) {
			r.enabled = false;
		}
		
		Vector3 tposition = new Vector3(101.9f, 102.86f, 102.27f);
		
		// Stops any tween on the camera so MoveTo starts from its current position.
		iTween.Stop(Main_MainCamea.instance.gameObject);
		Hashtable hash = new Hashtable();
		hash.Add("Position", tposition);
		hash.Add("islocal", true);
		hash.Add("time", 1.0f);
		hash.Add("easetype", iTween.EaseType.easeOutExpo);
		hash.Add("loop", iTween.LoopType.none);
		iTween.MoveTo(Main_MainCamea.instance.gameObject, hash);
	}
	
	/// <summary>
	/// Maps a rate to one of six sprite names using strict greater-than bands. For example, 0.45
	/// gives emoticon1, exactly 0.4 gives emoticon2, 0.05 gives emoticon5, and 0 or below gives
	/// emoticon6.
	/// </summary>
	private string Get_RatioIcon(float _ratio)
	{
		if(_ratio > 0.4)
			return "emoticon1";
		else if(_ratio > 0.3)
			return "emoticon2";
		else if(_ratio > 0.2)
			return "emoticon3";
		else if(_ratio > 0.1)
			return "emoticon4";
		else if(_ratio > 0d)
			return "emoticon5";
		else 
			return "emoticon6";
	}
	
	public void Try_Buy()
	{
		// The whole method does nothing until RecivePriceData has set reciveData.
		if(reciveData == true) 
		{
			// Shows the search button when the balance covers _SelectPrice and the close button
			// otherwise. Any other Buytype leaves both as they were.
			if(_SelectBuyType == Buytype.gameGold)
			{
				if(PlayerData.instance.gold >= _SelectPrice)
				{
					SearchCloseObj.SetActiveRecursively(true);
					CloseObj.SetActiveRecursively(false);
				}
				else
				{
					SearchCloseObj.SetActiveRecursively(false);
					CloseObj.SetActiveRecursively(true);
				}
			}
			else if(_SelectBuyType == Buytype.CashItem)
			{
				if(PlayerData.instance.cash >= _SelectPrice)
				{
					SearchCloseObj.SetActiveRecursively(true);
					CloseObj.SetActiveRecursively(false);
				}
				else
				{
					SearchCloseObj.SetActiveRecursively(false);
					CloseObj.SetActiveRecursively(true);
				}
			}
			else if(_SelectBuyType == Buytype.HonorPoint)
			{
				if(PlayerData.instance.honor >= _SelectPrice)
				{
					SearchCloseObj.SetActiveRecursively(true);
					CloseObj.SetActiveRecursively(false);
				}
				else
				{
					SearchCloseObj.SetActiveRecursively(false);
					CloseObj.SetActiveRecursively(true);
				}
			}
			
			// The click sound plays whichever currency branch ran.
			if(SoundManager.instance != null)
				SoundManager.instance.PlaySEAudioProcess(SearchModeClick_Sound);

			// Tutorial stage 2 advances only when the selected pack is affordable. The loop stops
			// at the first matching ID either way.
			if(PlayerData.instance.tutorial_doneIdx[4] == 2)
			{
				foreach(PackUI tpackui in PackUIList)
				{
					if(tpackui.ID == _SelectSearchID)
					{
						if(tpackui.bcanbuy)
						{
							if(PlayerData.instance.tutorialDB == null)
								PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
							
							TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 2);
							TutorialManager.instance.OnOk();
						}
						break;
					}
				}
			}

			// Makes the selected ID the only highlighted pack and rebuilds all entries.
			foreach(PackUI tpackui in PackUIList)
			{
				if(tpackui.ID == _SelectSearchID)
				{
					tpackui.bselect = true;
				}
				else {
					tpackui.bselect = false;
				}
				tpackui.Rebuild();
			}

			// The description is emptied and shown so that only the six rate icons appear.
			serachdesc.text = string.Empty;
			serachdescObj.SetActiveRecursively(true);

			// Each branch reads indices 0 to 5 of its list, so a shorter list throws
			// ArgumentOutOfRangeException. A SearchID outside these six leaves the icons as they
			// were.
			if(_SelectSearchID == SearchID.NormalSearch)
			{
				star1_ratio_icon.spriteName = Get_RatioIcon (NormalSearchRatios [0]);
				star2_ratio_icon.spriteName = Get_RatioIcon (NormalSearchRatios [1]);
				star3_ratio_icon.spriteName = Get_RatioIcon (NormalSearchRatios [2]);
				star4_ratio_icon.spriteName = Get_RatioIcon (NormalSearchRatios [3]);
				star5_ratio_icon.spriteName = Get_RatioIcon (NormalSearchRatios [4]);
				star6_ratio_icon.spriteName = Get_RatioIcon (NormalSearchRatios [5]);
			}
			else if(_SelectSearchID == SearchID.NormalMoreSearch)
			{
				star1_ratio_icon.spriteName = Get_RatioIcon (NormalMoreSearchRatios [0]);
				star2_ratio_icon.spriteName = Get_RatioIcon (NormalMoreSearchRatios [1]);
				star3_ratio_icon.spriteName = Get_RatioIcon (NormalMoreSearchRatios [2]);
				star4_ratio_icon.spriteName = Get_RatioIcon (NormalMoreSearchRatios [3]);
				star5_ratio_icon.spriteName = Get_RatioIcon (NormalMoreSearchRatios [4]);
				star6_ratio_icon.spriteName = Get_RatioIcon (NormalMoreSearchRatios [5]);
			}
			else if(_SelectSearchID == SearchID.RareSearch)
			{
				star1_ratio_icon.spriteName = Get_RatioIcon (RareSearchRatios [0]);
				star2_ratio_icon.spriteName = Get_RatioIcon (RareSearchRatios [1]);
				star3_ratio_icon.spriteName = Get_RatioIcon (RareSearchRatios [2]);
				star4_ratio_icon.spriteName = Get_RatioIcon (RareSearchRatios [3]);
				star5_ratio_icon.spriteName = Get_RatioIcon (RareSearchRatios [4]);
				star6_ratio_icon.spriteName = Get_RatioIcon (RareSearchRatios [5]);
			}
			else if(_SelectSearchID == SearchID.RareMoreSearch)
			{
				star1_ratio_icon.spriteName = Get_RatioIcon (RareMoreSearchRatios [0]);
				star2_ratio_icon.spriteName = Get_RatioIcon (RareMoreSearchRatios [1]);
				star3_ratio_icon.spriteName = Get_RatioIcon (RareMoreSearchRatios [2]);
				star4_ratio_icon.spriteName = Get_RatioIcon (RareMoreSearchRatios [3]);
				star5_ratio_icon.spriteName = Get_RatioIcon (RareMoreSearchRatios [4]);
				star6_ratio_icon.spriteName = Get_RatioIcon (RareMoreSearchRatios [5]);
			}
			else if(_SelectSearchID == SearchID.HonorNormalSearch)
			{
				star1_ratio_icon.spriteName = Get_RatioIcon (m_HonorNormalSearchRatios[0]);
				star2_ratio_icon.spriteName = Get_RatioIcon (m_HonorNormalSearchRatios[1]);
				star3_ratio_icon.spriteName = Get_RatioIcon (m_HonorNormalSearchRatios[2]);
				star4_ratio_icon.spriteName = Get_RatioIcon (m_HonorNormalSearchRatios[3]);
				star5_ratio_icon.spriteName = Get_RatioIcon (m_HonorNormalSearchRatios[4]);
				star6_ratio_icon.spriteName = Get_RatioIcon (m_HonorNormalSearchRatios[5]);
			}
			else if(_SelectSearchID == SearchID.HonorMoreSearch)
			{
				star1_ratio_icon.spriteName = Get_RatioIcon (m_HonorMoreSearchRatios[0]);
				star2_ratio_icon.spriteName = Get_RatioIcon (m_HonorMoreSearchRatios[1]);
				star3_ratio_icon.spriteName = Get_RatioIcon (m_HonorMoreSearchRatios[2]);
				star4_ratio_icon.spriteName = Get_RatioIcon (m_HonorMoreSearchRatios[3]);
				star5_ratio_icon.spriteName = Get_RatioIcon (m_HonorMoreSearchRatios[4]);
				star6_ratio_icon.spriteName = Get_RatioIcon (m_HonorMoreSearchRatios[5]);
			}
		}
	}
	
	/// <summary>
	/// Checks the balance again at confirm time. On success it starts Show_SelectPlace and the
	/// camera zoom together; otherwise it shows a warning for that currency and closes the confirm
	/// page. No currency is deducted here.
	/// </summary>
	public void Confirm_Yes()
	{
		if(_SelectBuyType == Buytype.gameGold)
		{
			if(PlayerData.instance.gold >= _SelectPrice)
			{
				Buy_Item();
				Zoom_DetecterMap();
			}
			else
			{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lessgold_title_searchunit","waring_lessgold_desc_searchunit",true);
				Confirm_No();
			}
		}
		else if(_SelectBuyType == Buytype.CashItem)
		{			
			if(PlayerData.instance.cash >= _SelectPrice)
			{
				Buy_Item();
				Zoom_DetecterMap();
			}
			else
			{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("waring_lesscash_title_searchunit","waring_lesscash_desc_searchunit",true);
				Confirm_No();
			}
		}
		else if(_SelectBuyType == Buytype.HonorPoint)
		{			
			if(PlayerData.instance.honor >= _SelectPrice)
			{
				Buy_Item();
				Zoom_DetecterMap();
			}
			else
			{
				warningPage.gameObject.SetActiveRecursively(true);
				warningPage.Set("HonorPointWarninig","HonorPointWarninigDesc",true);
				Confirm_No();
			}
		}
	}
	
	public void Confirm_No()
	{
		// Hides the confirm page and drops its _target.
		confirmPage.gameObject.SetActiveRecursively(false);
		confirmPage._target = null;
	}
	
	/// <summary>
	/// All three currencies lead to Apply_Item, and any other Buytype does nothing.
	/// </summary>
	public void Buy_Item()
	{
		if(_SelectBuyType == Buytype.gameGold)
		{
			Apply_Item();
		}
		else if(_SelectBuyType == Buytype.CashItem)
		{
			Apply_Item();
		}
		else if(_SelectBuyType == Buytype.HonorPoint)
		{
			Apply_Item();
		}
	}
	public void Apply_Item()
	{
		// Started by name, so a rename must update this string.
		StartCoroutine("Show_SelectPlace");
	}

	/// <summary>
	/// Hides the confirm page and the selector but leaves the HUD hidden, unlike OnClose.
	/// </summary>
	public void OnClose_forNext()
	{
		confirmPage.gameObject.SetActiveRecursively(false);
		confirmPage._target = null;
		SelectMode.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// The first step runs synchronously inside Confirm_Yes, before Zoom_DetecterMap is called. The
	/// 1.5-second wait then outlasts that one-second camera tween, so the place screen appears
	/// after the zoom ends.
	/// </summary>
	IEnumerator Show_SelectPlace()
	{
		OnClose_forNext();
		
		yield return new WaitForSeconds(1.5f);

		// Tutorial stage 3 fires Event_2 step 3.
		if(PlayerData.instance.tutorial_doneIdx[4] == 3)
		{
			if(PlayerData.instance.tutorialDB == null)
				PlayerData.instance.tutorialDB = GameObject.Find("TutorialDB").GetComponent<TutorialDB>();
			
			TutorialManager.instance.currentTutorialData = PlayerData.instance.tutorialDB.GetTutorialData(TutorialType.Event_2, 3);
			TutorialManager.instance.OnOk();
		}

		// The place object is activated before Set receives the selection.
		_SearchPlace.gameObject.SetActiveRecursively(true);
		_SearchPlace.Set(_SelectSearchID,_SelectBuyType,_SelectPrice);
		
		// Hands off to the place screen by deactivating this panel, while the HUD stays hidden.
		gameObject.SetActiveRecursively(false);
		PlayerData.instance.unitsearchmode = false;
	}
	
	public void OnClose()
	{
		// Reverses the DisableIconBySerchUnit(false) call made in OnOpen.
		mainUI.DisableIconBySerchUnit(true);

		// The store button comes back only when StoreTutorialDone is set; the other buttons always
		// do.
		if(PlayerData.instance.StoreTutorialDone)
		{
			Storebutton.OnShow();
		}

		Main_MainCamea.instance.SetPlanMeshControll(true);
		Achivebutton.OnShow();
		Friendbutton.OnShow();
		Inventory_Button.OnShow();
		taxcollectMan.OnShow();
		servergift_button.OnShow();
		
		// The camera is restored through the StageManager found at this path in the "InGame Root"
		// scene.
		GameObject tschene = Singleton<SceneManager>.Instance.GetScene("InGame Root");
		StageManager tstageman = tschene.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();
		
		// If that node has no StageManager, the method logs and returns early. The confirm page,
		// unitsearchmode, notices, chat and this panel's deactivation are then left as they were.
		if(tstageman == null)
		{
			Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
			return;
		}
		
		tstageman.Set_CurrentStageZoom();
		
		confirmPage.gameObject.SetActiveRecursively(false);
		confirmPage._target = null;

		// Also cleared in Show_SelectPlace, so both exit paths end search mode.
		PlayerData.instance.unitsearchmode = false;
		
		NoticeListManMain.gameObject.SetActiveRecursively(true);
		NoticeListManMain.Rebuild ();
		NoticeListMan.gameObject.SetActiveRecursively(true);
		NoticeListMan.Rebuild ();
		ChatSystem.instance.OnOpen();
		// Deactivated last, after notices and chat are back.
		gameObject.SetActiveRecursively(false);
	}

	///////////////////////////////////
	public GameObject GetGameobject()
	{
		// Gives the depth manager this panel's GameObject.
		return this.gameObject;
	}

}
