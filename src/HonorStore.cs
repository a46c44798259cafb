/*
 * Runs the honor store panel, where items are bought with honor points. Init opens the panel,
 * finds its widgets, selects the weapon tab and, on the first call only, asks MDNetwork for the
 * product list. When the list arrives, one shared weapon product and price go to every entry of a
 * fixed weapon list, while two scrolls get their own products; each entry becomes a grid row.
 * BuyItemSuccessPopup shows the purchase result and runs the follow-up each product needs, and
 * CloseResult hides it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HonorStore : MonoBehaviour, IpanelDepthManager 
{
	#region Variable

	UILabel					Label_HonorTotalPoint; 
	
	Transform				m_trRootBaseUI;
	Transform				m_trRootItemGroup;


	Transform				m_trGridForWeapon;
	Transform				m_trGridForScroll;

	GameObject				m_goWeapon;
	UISprite				m_spriteWeapon;
	GameObject				m_goScroll;
	UISprite				m_spriteScroll;

	GameObject				m_goBuyResult;


	/// <summary>
	/// Set true in Awake and cleared after the first request, so the list is fetched once per
	/// component.
	/// </summary>
	bool m_hasItemList = false;

	public ItemDB m_Itemdb;


	List<StoreItemID> m_storeItemIDList = new List<StoreItemID>();
	List<int> m_productPrice = new List<int>();
	List<Buytype> m_buyType = new List<Buytype>();

	StoreItemID	m_ItemIDWeapon;
	StoreItemID m_ItemIDProtection;
	StoreItemID m_ItemIDRecorvary;
	StoreItemID	m_ItemIDRepair;
	int			m_ItemPriceWeapon;
	int			m_ItemPriceProtection;
	int			m_ItemPriceRecorvary;
	int			m_ItemPriceRepair;

	/// <summary>
	/// Each ID starts with h_, which AddStoreItemForWeapon strips to build localization keys.
	/// </summary>
	ItemID[]	m_itemIDArr = new ItemID[]{	ItemID.h_sword, ItemID.h_bastardsword, ItemID.h_dragonslayer,
			ItemID.h_bow, ItemID.h_longbow, ItemID.h_crossbow, ItemID.h_heavycrossbow,
			ItemID.h_staff, ItemID.h_spear, ItemID.h_lance, ItemID.h_longspear,
			ItemID.h_scimitar, ItemID.h_mace, ItemID.h_wand, ItemID.h_club, ItemID.h_column, ItemID.h_tree,
			ItemID.h_dagger, ItemID.h_cutlass, ItemID.h_javelin, ItemID.h_twinjavelin, 
			ItemID.h_horsearmor, ItemID.h_rapier, 	 		
			ItemID.h_shield, ItemID.h_kiteshield, ItemID.h_heatershield, ItemID.h_pistol, 
			ItemID.h_clotharmor, ItemID.h_leatherarmor, ItemID.h_steelarmor, ItemID.h_boots, 
			ItemID.h_horse,ItemID.h_finehorse, ItemID.h_pegasus,ItemID.h_clydesdale,
            ItemID.h_bigtalisman, ItemID.h_ring, ItemID.h_bracelet,ItemID.h_pendant,
			ItemID.h_smalltalisman,ItemID.h_midiumtalisman};
	
	#endregion


	#region Unity Function
	void Awake()
	{
		m_hasItemList = true;
	}

	public void Init()
	{
		OnOpen ();

		InitUI ();

		SelectButtonToggleSwitchPanel (m_goWeapon);

		Label_HonorTotalPoint.text = PlayerData.instance.honor.ToString ();

		if( m_hasItemList )
		{
			Singleton<MDNetwork>.Instance.WebRequestHonorItemStore();
			Singleton<MDNetwork>.Instance.CallbackHonorItemStore = new MDNetwork.Callback_HonorItemStore(LoadIHonorItemStore);
			m_hasItemList = false;
		}

	}

	/// <summary>
	/// Reads only the first four IDs and prices, so the list must hold at least four products in
	/// the order weapon, protection, recovery, repair.
	/// </summary>
	void LoadIHonorItemStore( List<StoreItemID> _ProductIDs, List<int> _ProductPrices, List<int> _ProductCharges, List<int> _ProductAddCharges, List<Buytype> _ProductBuyTypes, List<bool> _ProductbSales )
	{

		m_ItemIDWeapon = _ProductIDs[0];
		m_ItemIDProtection = _ProductIDs[1];
		m_ItemIDRecorvary = _ProductIDs[2];
		m_ItemIDRepair = _ProductIDs[3];
		
		
		m_ItemPriceWeapon = _ProductPrices[0];
		m_ItemPriceProtection = _ProductPrices[1];
		m_ItemPriceRecorvary = _ProductPrices[2];
		m_ItemPriceRepair = _ProductPrices[3];
	
		AddStoreItemForWeapon ();
		AddStoreItemForScrolls ();

		// Repositioned after all rows are added so UIGrid lays out the new children.
		m_trGridForWeapon.GetComponent<UIGrid> ().Reposition ();
		m_trGridForScroll.GetComponent<UIGrid> ().Reposition ();
	}

	void AddStoreItemForScrolls()
	{
		//defence || recover
		ItemID _temItemID = ItemID.order_scroll_defence;
		ItemUI _itemUI;

		// The defence scroll uses the protection product and the recover scroll the recovery
		// product, each with its own localized name, description and type.
		_itemUI = new ItemUI(_temItemID, ItemDB.Get_ItemSlotIdx(_temItemID));
		_itemUI.GS_NickName = Localization.instance.Get("HonorStoreScroll1");
		_itemUI.GS_ItemDamage = Localization.instance.Get("HonorStoreScroll1_Desc");
		_itemUI.GS_ItemTypeName = Localization.instance.Get("HonorStoreScroll1_Name");
		_itemUI.GS_ProductID = m_ItemIDProtection;
		_itemUI.GS_ProductCost = m_ItemPriceProtection;
		
		AddHonorStoreItem (_itemUI,false);

		_temItemID = ItemID.order_scroll_recover;
		_itemUI = new ItemUI(_temItemID, ItemDB.Get_ItemSlotIdx(_temItemID));
		_itemUI.GS_NickName = Localization.instance.Get("HonorStoreScroll2");
		_itemUI.GS_ItemDamage= Localization.instance.Get("HonorStoreScroll2_Desc");
		_itemUI.GS_ItemTypeName = Localization.instance.Get("HonorStoreScroll2_Name");
		_itemUI.GS_ProductID = m_ItemIDRecorvary;
		_itemUI.GS_ProductCost = m_ItemPriceRecorvary;
		
		AddHonorStoreItem (_itemUI,false);

	}

	void AddStoreItemForWeapon()
	{
		for( int i = 0; i < m_itemIDArr.Length; ++i )
		{
			ItemID _temItemID = m_itemIDArr [i];
			
			string subString = "h_";
			// Remove drops the first h_ that IndexOf finds: h_longbow becomes longbow, giving the
			// keys HonorStoreItem_LONGBOW and HonorStoreItemTypeDesc_LONGBOW. A name without the
			// prefix is used whole.
			int subIndex = _temItemID.ToString ().IndexOf (subString);
			
			string itemDesc = (subIndex < 0) ? (_temItemID.ToString ()) : (_temItemID.ToString ().Remove (subIndex, subString.Length));
			
			ItemUI _itemUI;
			_itemUI = new ItemUI (_temItemID, ItemDB.Get_ItemSlotIdx (_temItemID));
			_itemUI.GS_NickName = Localization.instance.Get ("HonorStoreItem_" + itemDesc.ToUpper());
			
			_itemUI.GS_ItemEquipType = "(" + Localization.instance.Get ("HonorStoreItemTypeDesc_" + itemDesc.ToUpper()) + ")";
			
			// Localized name of the stat the item raises plus its five-star bonus, matching the
			// Star5 set below.
			_itemUI.GS_ItemDamage = Localization.instance.Get(m_Itemdb.GetItemData( _temItemID ).StatEffected.ToString()) + " + " + m_Itemdb.GetItemData(_temItemID).Stat5Star;
			
			
			_itemUI.Set_Star (ItemStar.Star5);
			_itemUI.Set_Durability (100.0f);
			_itemUI.Set_MaxDurability (100.0f);
			_itemUI.GS_ItemTypeName = Localization.instance.Get (itemDesc );
			// Every weapon shares the one weapon product and price; only the ItemUI tells the
			// items apart.
			_itemUI.GS_ProductID = m_ItemIDWeapon;
			_itemUI.GS_ProductCost = m_ItemPriceWeapon;
			
			AddHonorStoreItem (_itemUI,true);
		}

	}

	void AddHonorStoreItem( ItemUI _itemUI, bool _isWeapon)
	{
		// Loads the row prefab from Resources on each call and instantiates it at the store's own
		// transform before moving it into a grid.
		GameObject _item =  Instantiate( Resources.Load("Prefabs/HonorStoreItem/Item_Honor") , this.transform.position , this.transform.rotation  ) as GameObject;

		if (_isWeapon)	_item.transform.parent = m_trGridForWeapon.transform;
		else			_item.transform.parent = m_trGridForScroll.transform;
		
		// After reparenting, position and scale are reset in the grid's space, with z set to -3.
		_item.transform.localPosition = Vector3.zero;
		Vector3 _temPos = _item.transform.localPosition;
		
		_temPos.z = -3;
		_item.transform.localPosition = _temPos;
		
		_item.transform.localScale = Vector3.one;
		
		_item.GetComponent<Item_HonorStoreItem> ().Init (_itemUI, this, _isWeapon);
	}		




	void SelectButtonToggleSwitchPanel( GameObject _go )
	{
		// Picks the tab by GameObject name: Button_Weapon shows the weapon grid and any other
		// object shows the scroll grid. The chosen tab's background gets full colour and the other
		// is tinted 95/73/52 out of 255.
		if( _go.name == "Button_Weapon" )
		{
			m_trGridForWeapon.gameObject.SetActive( true );
			m_trGridForScroll.gameObject.SetActive( false );
			m_spriteWeapon.color = new Color( 255f, 255f, 255f );
			m_spriteScroll.color = new Color( 95f/255f, 73f/255f, 52f/255f );
		}
		else
		{
			m_trGridForWeapon.gameObject.SetActive( false );
			m_trGridForScroll.gameObject.SetActive( true );
			m_spriteWeapon.color = new Color( 95f/255f, 73f/255f, 52f/255f );
			m_spriteScroll.color = new Color( 255f, 255f, 255f );
		}
	}



	public void BuyItemSuccessPopup( ItemUI _itemUI, UIAtlas _atlas )
	{
		// HonorStore stays true while the result panel is open, until CloseResult sets it back to
		// false.
		PlayerData.instance.HonorStore = true;
		m_goBuyResult.gameObject.SetActive (true);
		
		GameObject _item = m_goBuyResult.transform.FindChild( "Item" ).gameObject;
		UISprite _icon = _item.transform.FindChild( "icon" ).GetComponent<UISprite>();
		UILabel _name = _item.transform.FindChild( "text_name" ).GetComponent<UILabel>();
		
		// Shows the balance minus the cost; PlayerData.instance.honor itself is not changed here.
		Label_HonorTotalPoint.text = (PlayerData.instance.honor - _itemUI.GS_ProductCost).ToString ();
		
		_name.text = _itemUI.GS_NickName;
		_icon.atlas = _atlas;
		_icon.spriteName = _itemUI.spritename;
		
		// Follow-up by product: pack 2 sets isHonorItemProtection to 2, pack 3 requests the
		// recover timer and restores the stage at once, and pack 4 reloads the hero inventory and
		// asks the server for it.
		if (_itemUI.GS_ProductID == StoreItemID.HonorItemPack_2)
		{
			PlayerData.instance.isHonorItemProtection = 2;
		}
		else if(_itemUI.GS_ProductID == StoreItemID.HonorItemPack_3)
		{
			Singleton<MDNetwork>.Instance.WebRequestGetRecoverTimer (PlayerData.instance.Playername);
			Singleton<StageManager>.Instance.ImmediatelyRestore();
		}
		else if(_itemUI.GS_ProductID == StoreItemID.HonorItemPack_4)
		{
			PlayerData.instance.Load_HeroInventory();
			Singleton<MDNetwork>.Instance.WebRequestGetHaveInventory(); 
		}
	}
	public void CloseResult()
	{
		PlayerData.instance.HonorStore = false;
		m_goBuyResult.gameObject.SetActive (false);
	}

	public void OnClickButton( GameObject _go  )
	{
		// The click comes from a child of the tab button, so its parent carries the name that
		// SelectButtonToggleSwitchPanel compares.
		SelectButtonToggleSwitchPanel (_go.transform.parent.gameObject);
	}
	#endregion
	
	#region System Function
	public void OnCloseClick()
	{
		OnClose ();
	}
	
	void OnClose()
	{
		this.gameObject.SetActive( false );
	}
	
	void OnOpen()
	{
		this.gameObject.SetActive( true );
	}

	void InitUI()
	{
		// Each group of widgets is looked up only while its field is null, so repeated Init calls
		// reuse the references already found.
		if( m_trRootBaseUI == null )
		{
			m_trRootBaseUI = this.transform.FindChild( "BaseUI" );
			Label_HonorTotalPoint = m_trRootBaseUI.FindChild( "Label_HonorPoint" ).GetComponent<UILabel>();


			m_goWeapon = m_trRootBaseUI.transform.FindChild( "Button_Weapon" ).gameObject;
			m_spriteWeapon = m_goWeapon.transform.FindChild( "Sprite_bg" ).GetComponent<UISprite>();

			m_goScroll = m_trRootBaseUI.transform.FindChild( "Button_Scroll" ).gameObject;
			m_spriteScroll = m_goScroll.transform.FindChild( "Sprite_bg" ).GetComponent<UISprite>();

		}

		if( m_trRootItemGroup == null )
		{
			m_trRootItemGroup = this.transform.FindChild( "ItemGroup" );

			m_trGridForWeapon = m_trRootItemGroup.FindChild( "UI_GridForWeapon" );
			m_trGridForScroll = m_trRootItemGroup.FindChild( "UI_GridForScroll" );
		}

		if( m_goBuyResult == null )
		{
			m_goBuyResult = this.transform.FindChild( "Result" ).gameObject;
			// The result panel starts hidden until a purchase shows it.
			m_goBuyResult.gameObject.SetActive( false );
		}
	}
	#endregion



	public void CloseOrBack_SendMessage() { OnClose(); }	// 창을 닫을 때, 보내는 메세지
	public GameObject GetGameobject() { return this.gameObject; }

}
