/*
 * Fills the item-removal confirmation panel. Set plays the remove sound, stores the item and its
 * inventory, sets the localized message and finds child widgets on first use, then Rebuild draws
 * the item. An item whose ID is none gets a dimmed icon with its text, stars and durability
 * hidden. Any other item shows its icon, localized name and description, star sprites and
 * durability.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RemoveConfirm : MonoBehaviour
{
	public UILabel				_message;
	public UnitInvenEdit 		_unitInvenEditPage;
	public ItemUI 				_SetItem_Data;
	public Inventory			ParantInven;
	public UISprite 			_SetItem_icon;
	public Transform			Transform_durability;
	public UILabel 				_SetItem_ID;
	public UILabel 				_SetItem_Desc;
	
	
	public AudioClip Remove_Sound;
	
	List<UISprite> star_icon = new List<UISprite>();

	
	public void Set(string message, ItemUI itemUI, Inventory inventory)
	{
		
		if(SoundManager.instance!=null)
		{
			SoundManager.instance.PlaySEAudioProcess(Remove_Sound, false);	
		}

		_SetItem_Data=itemUI;
		ParantInven=inventory;


		// Falls back to a scene search by object name when no label was assigned.
		if(_message==null) _message=GameObject.Find("Message").GetComponent<UILabel>();

		if(!string.IsNullOrEmpty(message))
		{
			_message.text = Localization.instance.Get(message);
		}
		else
		{
			_message.text = string.Empty;			
		}
		

		
		if (Transform_durability == null)
			Transform_durability = Utilities.Find(transform, "durability");
		
		
		// Star sprites are looked up only on the first call and reused afterwards; index 0 holds
		// the child named star3.
		if ( star_icon.Count < 1 )
		{
			
			star_icon.Clear();
			
			star_icon.Add( Utilities.FindComponent<UISprite>( transform, "star3" ) );			
			star_icon.Add( Utilities.FindComponent<UISprite>( transform, "star2" ) );			
			star_icon.Add( Utilities.FindComponent<UISprite>( transform, "star1" ) );			
			
		}

		Rebuild();		
	}
	
	
	public  void Rebuild()
	{
		
		if(_SetItem_Data.itemID == ItemID.none)
		{
			_SetItem_icon.alpha=0.5f;
			_SetItem_ID.text=string.Empty;
			_SetItem_Desc.text=string.Empty;
			
			foreach( UISprite sprite in star_icon )
			{
				if ( sprite != null )	sprite.alpha = 0;	
			}
			
			UILabel maxx = Utilities.FindComponent<UILabel>( Transform_durability, "max");
			UILabel nowx = Utilities.FindComponent<UILabel>( Transform_durability, "now");
			
			maxx.alpha=0;
			nowx.alpha=0;				
		}
		else
		{
			_SetItem_icon.alpha=1f;
			_SetItem_icon.spriteName=_SetItem_Data.spritename;	
			
			_SetItem_ID.text= Localization.instance.Get(_SetItem_Data.itemID.ToString());
			
			// The description key joins the item ID name, the star's integer value and _desc, so a
			// star value of 2 gives a key ending in 2_desc.
			_SetItem_Desc.text = Localization.instance.Get(_SetItem_Data.itemID.ToString()+((int)_SetItem_Data.star).ToString()+"_desc");
			
			//Rankup Stack
			foreach( UISprite sprite in star_icon )
			{
				if ( sprite != null )	sprite.alpha = 0;	
			}				
			// Base lights one star, Star1 two and Star2 three; any other star value leaves all of
			// them hidden.
			if ( _SetItem_Data.star == ItemStar.Base )			
			{
				star_icon[0].alpha = 1;	
			}
			else if ( _SetItem_Data.star == ItemStar.Star1 )
			{
				star_icon[0].alpha = 1;	
				star_icon[1].alpha = 1;
			}
			else if ( _SetItem_Data.star == ItemStar.Star2)
			{
				star_icon[0].alpha = 1;	
				star_icon[1].alpha = 1;
				star_icon[2].alpha = 1;
			}
			
			UILabel maxx = Utilities.FindComponent<UILabel>( Transform_durability, "max");
			UILabel nowx = Utilities.FindComponent<UILabel>( Transform_durability, "now");	
			
			// Base items at Base star show no durability; otherwise both values print as whole
			// numbers and the current one turns red at 4 or below.
			if(_SetItem_Data.isbaseitem && _SetItem_Data.star == ItemStar.Base )
			{
				maxx.alpha=0;
				nowx.alpha=0;					
			}
			else
			{
				
				maxx.alpha=1;
				nowx.alpha=1;	
				
				maxx.text = string.Format("{0:0}", _SetItem_Data.MaxDurability);			
				nowx.text = string.Format("{0:0}", _SetItem_Data.durability);
				
				if(_SetItem_Data.durability>4)
				{
					nowx.color=Color.black;	
				}
				else
				{
					nowx.color=Color.red;	
				}
			}
		}
	}
}
