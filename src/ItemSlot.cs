/*
 * Shows one ItemUI in a slot widget and responds to clicks on it. The slot's sprites and labels
 * live on siblings under the parent and are found by name, both in Start and lazily in Rebuild, so
 * Rebuild works even if it is called before Start. Rebuild redraws the icon atlas and sprite, the
 * star row, the durability labels, the new marker and the stack count from ItemData. OnClick
 * either toggles the item in the owner's removal list or opens the tooltip, and both paths call
 * Rebuild. Replace swaps in new data and returns the old data.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemSlot : MonoBehaviour
{
	public int index = -1;
	public ItemUI ItemData;
	public Warning warningPage;
	public RemoveConfirm removeconfirmPage;
	public ItemCategory slotCategory;
	public ItemSlotType slottype;
	public Inventory parantInven;
	public Transform Transform_durability;

	private UISprite icon;
    protected static ItemUI _draggedItem;
	/// <summary>
	/// Six star sprites, star1 to star6, added in that order; Rebuild indexes them by position, so
	/// the order matters.
	/// </summary>
	private List<UISprite> star_icon = new List<UISprite>();

    public void Start()
    {
        // SubUI is cached on PlayerData, so the scene-wide Find runs once for all slots.
        if ( null == PlayerData.instance.SubUI )
        {
            PlayerData.instance.SubUI = GameObject.Find( "04 - SubUI" );
        }

        icon = Utilities.FindComponent<UISprite>(transform.parent, "icon");

        // Cleared first so that a second Start call does not leave twelve entries.
        star_icon.Clear();

		star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star1"));
		star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star2"));
		star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star3"));
		star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star4"));
		star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star5"));
		star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star6"));


        // Looked up only when it was not assigned in the inspector.
        if (null == Transform_durability)
        {
            Transform_durability = Utilities.Find(transform.parent, "durability");
        }
    }

	public AudioClip InventoryClick_Sound;

	public void Update()
	{
	}
	
	public void Rebuild()
	{
        if ( null == icon )
        {
            icon = Utilities.FindComponent<UISprite>(transform.parent, "icon");
        }

        if ( null == Transform_durability )
        {
            Transform_durability = Utilities.Find(transform.parent, "durability");
        }

        // The star list is empty when Rebuild runs before Start, so it is built here the same way.
        if (star_icon.Count < 1)
        {
            star_icon.Clear();

		    star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star1"));
		    star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star2"));
		    star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star3"));
		    star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star4"));
		    star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star5"));
		    star_icon.Add(Utilities.FindComponent<UISprite>(Utilities.Find(transform.parent, "star"), "star6"));
        }

		// The count and new markers are hidden up front and are shown again only in the
		// filled-item branch below.
		Transform count= Utilities.Find(transform.parent, "count");
		if(null != count)
        {
			count.gameObject.SetActive(false);
		}

		Transform isnew= Utilities.Find(transform.parent, "new");
		if(null != isnew)
        {
			isnew.gameObject.SetActive(false);
		}
		
		if(ItemData != null)
        {
			// An ID of 0 draws a dimmed icon with the stars and durability labels hidden.
			if((int)ItemData.itemID == 0)
            {
				icon.alpha = 0.5f;
				foreach ( var i in star_icon) 
				{
					if(null != i)
					{
						i.alpha = 0;
					}
				}
				
				if(null != Transform_durability)
                {
					UILabel dur_max = Utilities.FindComponent<UILabel>(Transform_durability, "max");
					UILabel dur_now = Utilities.FindComponent<UILabel>(Transform_durability, "now");
					
					dur_max.alpha = 0;
					dur_now.alpha = 0;
				}
			}
            else
            {
				icon.alpha = 1;

				// IDs above 2000 are power skills (OnClick turns them into PowerSkillID) and use
				// the skill atlas.
				if ((int)ItemData.itemID > 2000)
				{
					icon.atlas = parantInven.parantMan.m_kSkllAtlas;
				}
				else
				{
					icon.atlas = parantInven.parantMan.m_kItemAtlas;
				}

				// Star5 items use the h_-prefixed sprite, and the Contains check avoids doubling
				// the prefix: for example, abc becomes h_abc, while h_abc stays as it is.
				if ( this.ItemData.star == ItemStar.Star5 )
				{
                    if (this.ItemData.spritename.ToString().Contains("h_"))
                    {
                        icon.spriteName = this.ItemData.spritename.ToString();
                    }
                    else
                    {
                        string starSp = "h_" + this.ItemData.spritename.ToString();
                        icon.spriteName = starSp;
                    }
				}
				else
				{
					icon.spriteName = this.ItemData.spritename;
				}

				// Resets every star before lighting the ones for this grade.
				foreach ( var i in star_icon) 
				{
					if(null != i)
					{
						i.alpha = 0;
					}
				}
				
				// A grade of 0 lights one star, Star1 two, and so on up to Star4 with five; any
				// other grade, Star5 included, hides the first five stars and lights only the
				// sixth.
				if((int)ItemData.star == 0) {
					star_icon[0].alpha = 1;
				} else if(ItemData.star == ItemStar.Star1) {
					star_icon[0].alpha = 1;
					star_icon[1].alpha = 1;
				} else if(ItemData.star == ItemStar.Star2) {
					star_icon[0].alpha = 1;
					star_icon[1].alpha = 1;
					star_icon[2].alpha = 1;
				} else if(ItemData.star == ItemStar.Star3) {
					star_icon[0].alpha = 1;
					star_icon[1].alpha = 1;
					star_icon[2].alpha = 1;
					star_icon[3].alpha = 1;
				} else if(ItemData.star == ItemStar.Star4) {
					star_icon[0].alpha = 1;
					star_icon[1].alpha = 1;
					star_icon[2].alpha = 1;
					star_icon[3].alpha = 1;
					star_icon[4].alpha = 1;
				} else {
					star_icon[0].alpha = 0;
					star_icon[1].alpha = 0;
					star_icon[2].alpha = 0;
					star_icon[3].alpha = 0;
					star_icon[4].alpha = 0;
					
					star_icon[5].alpha = 1;
				}

				if(null != isnew)
                {
					isnew.gameObject.SetActive(ItemData.m_bNew);
				}

				UILabel dur_max = Utilities.FindComponent<UILabel>(Transform_durability, "max");
				UILabel dur_now = Utilities.FindComponent<UILabel>(Transform_durability, "now");

				// Equipment below 2000 shows its durability labels unless it is a base item with
				// no stars. The text is cleared and only the colour signals wear: red at 4 or
				// below, black above 4.
				if(null != Transform_durability && (int)ItemData.itemID < 2000) {
					if(ItemData.isbaseitem && (int)ItemData.star == 0) {
						dur_max.alpha = 0;
						dur_now.alpha = 0;
					}
					else {
						dur_max.alpha = 1;
						dur_now.alpha = 1;

						dur_max.text = string.Empty;
						dur_now.text = string.Empty;

						if (ItemData.durability > 4f)
						{
							dur_now.color = Color.black;
						}
						else
						{
							dur_now.color = Color.red;
						}
					}
				}
				else if (null != Transform_durability && (int)ItemData.itemID > 2000)
				{
					dur_max.alpha = 0;
					dur_now.alpha = 0;
				}

				// Items marked for removal are dimmed, overriding the full alpha set above.
				if(ItemData.bselect)
                {
					icon.alpha = 0.5f;
				}

				// The stack count appears only above one; for example, 3 shows the label with the
				// text 3, while 1 leaves it hidden from the earlier reset.
				if(ItemData.m_iCount > 1)
                {
					UILabel count_num = count.Find("text_num").GetComponent<UILabel>();
					count_num.text = ItemData.m_iCount.ToString();
					count.gameObject.SetActive(true);
				}
			}
		}
        else
        {
			// With no data, the icon, stars and durability labels are hidden, leaving an empty
			// slot.
			icon.alpha = 0;
			
			foreach ( var i in star_icon) 
			{
				if(null != i)
				{
					i.alpha = 0;
				}
			}
			
			if(null != Transform_durability)
            {
				UILabel dur_max = Utilities.FindComponent<UILabel>(Transform_durability, "max");
				UILabel dur_now = Utilities.FindComponent<UILabel>(Transform_durability, "now");
				
				dur_max.alpha = 0;
				dur_now.alpha = 0;
			}
		}
	}

	void OnPress(bool isPressed)
	{
	}

	void OnDrag(Vector2 delta)
	{
	}
	
	void OnClick()
	{
		if(ItemData != null)
        {
            if( SoundManager.instance != null ) 
                SoundManager.instance.PlaySEAudioProcess( InventoryClick_Sound, false );
			
			// In remove mode, a click toggles the selection and mirrors it into the manager's
			// removal list, so bselect and that list stay in step.
			if (PlayerData.instance.itemRemoveMode)
            {
				ItemData.bselect = !ItemData.bselect;
				Rebuild();

				if(ItemData.bselect)
                {
					parantInven.parantMan.RemoveList_Add(ItemData);
				}
                else
                {
					parantInven.parantMan.RemoveList_Remove(ItemData);
				}
			}
            else
            {
                if ( null == PlayerData.instance.SubUI )
                {
                    PlayerData.instance.SubUI = GameObject.Find( "04 - SubUI" );
                }

                // The tooltip is found under SubUI on every click and activated before Set fills
                // it.
                Tooltip tp = Utilities.Find(PlayerData.instance.SubUI.transform, "00 - Tooltip").GetComponent<Tooltip>();
				tp.gameObject.SetActiveRecursively(true);

				string item = ItemData.itemID.ToString();
				string itemDes = ItemData.itemID.ToString();

				// For Star5 items, the h_ marker is stripped from both keys, and the icon key
				// becomes HonorStoreItem_ plus the upper-cased rest. For example, h_abc gives the
				// icon key HonorStoreItem_ABC and the description key abc.
				if (ItemData.star == ItemStar.Star5)
				{//명예의 상점 아이템
					string marker = "h_";

					//명예의 상점 아이템 아이콘,설명을 가져올 때.
					int idx = item.IndexOf(marker);
					item = (idx < 0) ? item : item.Remove(idx, marker.Length);
					item = "HonorStoreItem_" + item.ToUpper();

					idx = itemDes.IndexOf(marker);
					itemDes = (idx < 0) ? itemDes : itemDes.Remove(idx, marker.Length);
				}

				// The equipment description key appends the star value; for example, ID abc with
				// star value 2 gives abc2_desc, and the amount passed is 0.
				if((int)ItemData.itemID < 2000) {
					tp.Set (
						item, 	//	Display Icon
						itemDes + ( (int)ItemData.star ).ToString() + "_desc",
						0 );
				}
				else {

					// Skill IDs map to PowerSkillID by subtracting 2000, and the amount is read
					// from the skill table at the item's level. With no table entry, the click
					// stops here, so the new flag stays set.
					PowerSkillID kSkillID = (PowerSkillID)((int)(ItemData.itemID) - 2000);
					int iLevel = ItemData.m_iLevel;
					
					SceneInGame kScene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
					PowerSkillInfo kData = kScene.GetPowerSkillInfo(kSkillID);
					
					if ( kData == null ) 
					{
						return;
					}
					
					float fCurrentAmount = kData.m_kAmount[iLevel];
					
					tp.Set (
						item, 	//	Display Icon
						itemDes.ToString() + "_desc",
						fCurrentAmount );
				}
				// Viewing the tooltip clears the new flag, and the redraw hides the marker.
				ItemData.m_bNew = false;
				Rebuild();
			}
		}
	}

	void UpdateCursor()
	{
	}
	
	/// <summary>
	/// Returns the previous data, which may be null.
	/// </summary>
	public ItemUI Replace(ItemUI _ItemUIData)
	{
		ItemUI temp = this.ItemData;
		
		this.ItemData = _ItemUIData;
		Rebuild();
		
		return temp;
	}
}
