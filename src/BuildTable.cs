/*
 * Drives the item build-up and synthesize screen. Every frame, Update shows the start button only
 * when the active mode's material zones hold the required count and the player's gold covers
 * m_iPrice. SetBaseItemInfo sets that price from the base item's star. BuildStart changes the
 * inventory, charges gold, saves, spawns an effect and starts StartBuild, which clears the zones
 * after four seconds and shows the result. CloseResult removes the effect, releases the lock and
 * refreshes the inventory. m_bIsSynthesize picks the "BuildUp" or "Synthesize" child hierarchy
 * that every path lookup uses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuildTable : MonoBehaviour
{
    #region Private Variables

    /// <summary>
    /// Both tables are indexed by the star value cast to byte. For example, a star value of 2 costs
    /// 40000 to build up and 30000 to synthesize.
    /// </summary>
    private readonly int[]		m_iBuildUpPrice			= { 0, 10000, 40000, 160000, 640000 };
    private readonly int[]		m_iSynthesizePrice		= { 0, 10000, 30000,	90000, 270000 };

	private BuildInventory		m_kInventory;			// 해당 화면에 오픈된 인벤토리 UI

	private GameObject			m_kButtonStart;

	private GameObject			m_kEffect;

	private bool				m_bIsSynthesize;
	
	private int					m_iPrice;


	#endregion

	/// <summary>
	/// Acts as a lock. It is set in BuildStart once the build commits and is cleared in
	/// CloseResult, and the mode switches and BuildStart return early while it is true.
	/// </summary>
	public bool	is_StartButtonClick = false;

    public bool Get_IsStartButtonClick()
    {
        return is_StartButtonClick;
    }

	#region MonoBehaviour Function

    private void Awake()
    {
		m_kInventory = transform.parent.GetComponentInChildren<BuildInventory>();
		if( m_kInventory == null )
        	return;
		
		UILabel kCost = transform.Find( "Totalgold/text_gold" ).GetComponent<UILabel>();
		kCost.text = PlayerData.instance.gold.ToString();
		
		m_kButtonStart = transform.Find( "Buttons/btn_starton" ).gameObject;
    }
    
    private void Start()
    {
    }
    
    private void Update()
    {
		// Build-up needs three filled material zones and synthesize needs two. With two materials
		// in synthesize mode, 25000 gold and a price of 30000, the button is still hidden.
		bool bStart = false;
		List<InventoryItem> kMaterialItem = GetMaterialItem();
		if( !m_bIsSynthesize )
		{
			if( kMaterialItem.Count == 3 )
			{
				bStart = true;
			}
		}
		else
		{
			if( kMaterialItem.Count == 2 )
			{
				bStart = true;
			}
		}
		
		if( PlayerData.instance.gold < m_iPrice )
			bStart = false;
		
        m_kButtonStart.SetActive( bStart );
    }

    #endregion

    #region Public Functions

    public InventoryItem GetBaseItem()
    {
        string szBasePath = string.Empty;
        if( !m_bIsSynthesize )
            szBasePath = "BuildUp/Base";
        else
            szBasePath = "Synthesize/Base";
			
		// The base zone is looked up under the current mode's hierarchy. The method returns its
		// item, or null when the zone has no ItemDropZone.
		ItemDropZone kItem =  transform.Find( szBasePath ).GetComponent<ItemDropZone>();
		if( kItem )
			return kItem.GetItem();

        return null;
    }

    public List<InventoryItem> GetMaterialItem()
    {
        string szMaterialPath = string.Empty;
        if( !m_bIsSynthesize )
            szMaterialPath = "BuildUp/Materials";
        else
            szMaterialPath = "Synthesize/Materials";
			
		List<InventoryItem> kMaterialItem = new List<InventoryItem>();
		
        // Only children that have an ItemDropZone holding an item are added, so the count Update
        // checks is the number of filled zones.
        Transform kMaterial = transform.Find( szMaterialPath ).GetComponent<Transform>();
        foreach( Transform kTrans in kMaterial )
        {
            ItemDropZone kItem =  kTrans.GetComponent<ItemDropZone>();
            if( kItem )
			{
				InventoryItem kItem2 = kItem.GetItem();
				if( kItem2 )
				{
					kMaterialItem.Add( kItem.GetItem() );
				}
			}
        }
		
		return kMaterialItem;
    }
	
	public void SetBaseItemInfo( ItemUI kItem )
    {		
		// The price is reset first, so a mode with no table entry shows 0.
		m_iPrice = 0;
		string szPath = string.Empty;
		
		if( !m_bIsSynthesize )
		{
			Transform kBaseInfo = transform.Find( "BuildUp/BaseInfo" );
			UILabel kItemName = kBaseInfo.Find( "text_name" ).GetComponent<UILabel>();
			UILabel kAttribName = kBaseInfo.Find( "text_attrib" ).GetComponent<UILabel>();
			
			// Name and description labels are filled only in build-up mode. The description key is
			// the item ID, then the star number, then "_desc".
			kItemName.text = Localization.instance.Get( kItem.itemID.ToString() );
			kAttribName.text = Localization.instance.Get( kItem.itemID.ToString() + ((int)kItem.star).ToString() + "_desc" );

			// The star value indexes the price table; a star past its end keeps the price at 0.
			if( (byte)kItem.star < m_iBuildUpPrice.Length )
				m_iPrice = m_iBuildUpPrice[(byte)kItem.star];
			szPath = "BuildUp/price";
		}
		else
		{
			if( (byte)kItem.star < m_iSynthesizePrice.Length )
				m_iPrice = m_iSynthesizePrice[(byte)kItem.star];
			szPath = "Synthesize/price";
		}
		
		UILabel kPrice = transform.Find( szPath ).GetComponent<UILabel>();
		kPrice.text = m_iPrice.ToString();
    }
	
	private void SetResultInfo( ItemUI kItem )
    {
		// The result panel is a sibling of this table under the same parent.
		GameObject kResult = transform.parent.Find( "Result" ).gameObject;
		if( kResult == null )
        	return;
		
		GameObject kBuildUp = kResult.transform.Find( "text_buildup" ).gameObject;
		GameObject kSynthesize = kResult.transform.Find( "text_synthesize" ).gameObject;
		
		kBuildUp.SetActive( !m_bIsSynthesize );
		kSynthesize.SetActive( m_bIsSynthesize );
		
		Transform kItemInfo = kResult.transform.Find( "Item" );
		UISprite kSprite = kItemInfo.Find( "icon" ).GetComponent<UISprite>();
		kSprite.spriteName = kItem.spritename;
		
		Transform kStarParent = kItemInfo.Find( "Stars" ).GetComponent<Transform>();
		foreach( Transform kStar in kStarParent )
		{
			bool bActive = false;
			
			// The star child whose name equals the star value is shown, and the value "Base" maps
			// to the child named "Star0".
			if( kItem.star.ToString() == "Base" && kStar.name == "Star0" )
				bActive = true;
			else if( kItem.star.ToString() == kStar.name )
				bActive = true;
			
			kStar.gameObject.SetActive( bActive );
		}
		
		UILabel kCost = kItemInfo.Find( "text_name" ).GetComponent<UILabel>();
		
		// Star5 items take their name from a key built by removing "h_" from the ID, upper-casing
		// it and prefixing "HonorStoreItem_".
		if (kItem.star == ItemStar.Star5) {			
			string	sz = kItem.itemID.ToString();
			
			sz = sz.Replace("h_", string.Empty);
			sz = "HonorStoreItem_" + sz.ToUpper();			
			kCost.text = Localization.instance.Get( sz );
		}
		else {
			kCost.text = Localization.instance.Get( kItem.itemID.ToString() );
		}
		
		
		kResult.SetActive( true );
    }
	
	public void ClearBaseItem()
    {
		string szPath = string.Empty;
		
        if( !m_bIsSynthesize )
            szPath = "BuildUp/";
        else
            szPath = "Synthesize/";
		
		ItemDropZone kBase = transform.Find( szPath + "Base" ).GetComponent<ItemDropZone>();
		if( kBase )
			kBase.RemoveItem();
		
		// The price label is reset and the gold total refreshed. The BuildUp base info labels
		// always go back to their placeholder texts, whichever mode is active.
		UILabel kPrice = transform.Find( szPath + "price" ).GetComponent<UILabel>();
		kPrice.text = "0";
		
		UILabel kCost = transform.Find( "Totalgold/text_gold" ).GetComponent<UILabel>();
		kCost.text = PlayerData.instance.gold.ToString();
		
		Transform kBaseInfo = transform.Find( "BuildUp/BaseInfo" );
		UILabel kItemName = kBaseInfo.Find( "text_name" ).GetComponent<UILabel>();
		UILabel kAttribName = kBaseInfo.Find( "text_attrib" ).GetComponent<UILabel>();
		
		kItemName.text = Localization.instance.Get("ItemMaker_ItemName");
		kAttribName.text = Localization.instance.Get("ItemMaker_ItemPro");
    }
	
	public void ClearMaterial()
    {
		string szPath = string.Empty;
		
        if( !m_bIsSynthesize )
            szPath = "BuildUp/Materials";
        else
            szPath = "Synthesize/Materials";
			
        Transform kMaterial = transform.Find( szPath ).GetComponent<Transform>();
        foreach( Transform kTrans in kMaterial )
        {
			ItemDropZone kItem = kTrans.GetComponent<ItemDropZone>();
            if( kItem )
                kItem.RemoveItem();
        }
	}
	
	public BuildInventory	GetInventory()
	{
		return m_kInventory;
	}
	
	private void ModeChange( bool bMode )
    {
		// The zones are cleared before the flag changes because the paths depend on it, so this
		// clears the mode being left.
		ClearBaseItem();
		ClearMaterial();
		
		GameObject kBuildUp = transform.Find( "BuildUp" ).gameObject;
		GameObject kSynthesize = transform.Find( "Synthesize" ).gameObject;
		
		m_bIsSynthesize = bMode;
		kBuildUp.SetActive( !m_bIsSynthesize );
		kSynthesize.SetActive( m_bIsSynthesize );
		
		m_kInventory.StoreItemList();
	}
	
    public bool GetMode()
    {
        return m_bIsSynthesize;
    }
	
	public void BuildStart()
    {
		if( is_StartButtonClick == true )
			return;
		
		// Nothing happens without a base item or with an empty player inventory.
		InventoryItem kBaseItem = GetBaseItem();
		if( kBaseItem == null )
			return;
		
		List<ItemUI> kInventory = PlayerData.instance.Have_inventory.item;
		if( kInventory.Count == 0 )
			return;
		
		List<InventoryItem> kMaterial = GetMaterialItem();
		ItemUI kReturnItem = null;
		bool bStart = false;
		GameObject kPos = null;
		string szLoadFilePath = string.Empty;
		
		if( !m_bIsSynthesize )
		{
			// The base slot's Index points into the inventory's displayed list, and that entry is
			// then located in the player's inventory by Equals.
			ItemUI kBase = m_kInventory.ItemList[ kBaseItem.Index ];
			ItemUI kTemp = kInventory.Find( t => t.Equals( kBase ) );
			
			// Build-up raises only stars 1 through 4 by one. Any other value leaves bStart false,
			// so the method returns before charging gold or taking materials.
			if( (int)kTemp.star > 0 && (int)kTemp.star < 5 )
			{
				kTemp.star = (ItemStar)( (int)kTemp.star + 1 );
				bStart = true;
				
				// Reaching Star5 replaces the item with the enum member named "h_" plus its ID,
				// keeping idx. Enum.Parse throws if no such member exists.
				if( kTemp.star == ItemStar.Star5 )
				{
					string sz = "h_" + kTemp.itemID;
					ItemID itemID = (ItemID)System.Enum.Parse(typeof(ItemID), sz);
					ItemUI kHonor = new ItemUI( itemID, kTemp.idx );
					kHonor.Set_Star( ItemStar.Star5 );
					PlayerData.instance.Have_inventory.item.Remove( kTemp );
					PlayerData.instance.Have_inventory.item.Add( kHonor );
					kTemp = kHonor;
				}
				
				kReturnItem = kTemp;	
			}
			
			szLoadFilePath = "Prefabs/Effects/button_reinforce_effect";
			kPos = transform.Find( "BuildUp/pos" ).gameObject;
		}
		else
		{
			ItemUI kBase = m_kInventory.ItemList[ kBaseItem.Index ];
			ItemUI kTemp = kInventory.Find( t => t.Equals( kBase ) );
			
			List<ItemID>	listItemId = new List<ItemID>();
			
			// Synthesize draws a random ID from the enum values between 1 and 179. The result gets
			// the base's star plus one and replaces the base in the player's inventory.
			foreach( ItemID itemID in System.Enum.GetValues( typeof(ItemID) ) )
			{
				if( (int)itemID > 0 && (int)itemID < 180 )
					listItemId.Add( itemID );
			}
			
			// Unity's integer Random.Range excludes the upper bound, so idx stays inside the list
			// when it is not empty.
			ushort idx = (ushort)Random.Range( 0, listItemId.Count );
			kReturnItem = new ItemUI( listItemId[idx], -1 );
			kReturnItem.star = kTemp.star + 1;
			
			if( kReturnItem.star == ItemStar.Star5 )
			{
				string sz = "h_" + kReturnItem.itemID;
				ItemID itemID = (ItemID)System.Enum.Parse(typeof(ItemID), sz);
				ItemUI kHonor = new ItemUI( itemID, kReturnItem.idx );
				kHonor.Set_Star( ItemStar.Star5 );
				kReturnItem = kHonor;
			}
			
			szLoadFilePath = "Prefabs/Effects/com_effect";
			kPos = transform.Find( "Synthesize/pos" ).gameObject;
			
			PlayerData.instance.Have_inventory.item.Remove( kTemp );
			PlayerData.instance.Have_inventory.item.Add( kReturnItem );
			bStart = true;
		}
		
		if( !bStart )
			return;
		
		// Set once the checks above pass, so the table stays locked until CloseResult.
		is_StartButtonClick = true;
		
		kReturnItem.m_bNew = true;

        kMaterial.Sort((InventoryItem t1, InventoryItem t2) => { return t2.Index.CompareTo(t1.Index); });

        // Each material is removed from the player's inventory through its entry in the
        // inventory's displayed list, located by Index.
        foreach( InventoryItem kItem in kMaterial )
        {
            PlayerData.instance.Have_inventory.item.Remove( m_kInventory.ItemList[ kItem.Index ] );
        }

		// Gold is charged and saved after the inventory changes, so the save includes the result
		// item and the removed materials.
		ItemBuild_Return();
				
		// The effect is kept in m_kEffect so CloseResult can destroy it.
		m_kEffect = NGUITools.AddChild( kPos, Resources.Load( szLoadFilePath ) as GameObject );
		StartCoroutine( StartBuild( kReturnItem ) );
    }
	
	public IEnumerator StartBuild( ItemUI kItem )
    {
		// During the four-second wait, is_StartButtonClick stays set, which blocks mode changes
		// and another build.
		yield return new WaitForSeconds( 4.0f );
		
        ClearBaseItem();
		ClearMaterial();
		SetResultInfo( kItem );
    }

    public void ModeBuildUp()
    {
		if( is_StartButtonClick == true )
			return;
		
        ModeChange( false );
    }

    public void ModeSynthesize()
    {
		if( is_StartButtonClick == true )
			return;
		
        ModeChange( true );
    }
	
	private void ItemBuild_Return()
    {
		// The price is subtracted here without a check; the start button is only shown when gold
		// covers it. Gold and inventory are each saved either over the network or locally,
		// depending on bNetworkPlayerData.
		PlayerData.instance.gold -= m_iPrice;
		if(GameMain.instance.bNetworkPlayerData)
		{
			PlayerData.instance.Save_Gold_NET(EGoldSource.GS_SUMMON_MINUS, m_iPrice);
		}
		else
		{
			PlayerData.instance.Gold_Save();
		}
        GoldManager.instance.Rebuild();

		if(GameMain.instance.bNetworkPlayerData) {
			PlayerData.instance.Save_HaveInventory_NET();
		}
		else {
			PlayerData.instance.Have_inventory.Save();
		}
    }
	
	public void	CloseResult()
	{
		GameObject kResult = transform.parent.Find( "Result" ).gameObject;
		if( kResult == null )
        	return;
		
		// Destroys the build effect, hides the result, releases the lock and rebuilds the
		// inventory list, whose contents changed during the build.
		Object.DestroyImmediate( m_kEffect );
		
		kResult.SetActive( false );
		is_StartButtonClick = false;
		
		m_kInventory.StoreItemList();
	}
	#endregion
}
