/*
 * One box slot on the reward screen shows the closed box's sprite and name until clicked, then the
 * held item's icon, name and star row. After each click it asks the RewordBoxManager to re-check
 * whether closing is allowed.
 */
using UnityEngine;
using System.Collections.Generic;
public class RewordBoxSlot : MonoBehaviour {
	public BoxType boxtype;
	public bool isOpen=false;
	public ItemUI itemUI;
	public List<UISprite> stars = new List<UISprite>();
	/// <summary>
	/// Clears the slot for a new round: item none, clickable again, closed.
	/// </summary>
	public void Init() {
		this.itemUI = new ItemUI(ItemID.none,-1);
		gameObject.GetComponent<BoxCollider>().enabled=true;
		isOpen = false;
		
	}
	/// <summary>
	/// A null item is ignored and nothing is redrawn; an item of none keeps the current item but
	/// still redraws.
	/// </summary>
	public void Set(ItemUI _itemUI) 
	{
		if(_itemUI!=null)
		{
			if(_itemUI.itemID != ItemID.none)
			{
				this.itemUI = _itemUI;
			}
			
			Rebuild();
		}
	}

	
	/// <summary>
	/// Needs at least five star sprites. When open, stars[0] is always shown and stars 1 through N
	/// follow the star count, so Star3 shows stars[0] to stars[3]; a closed box hides them all.
	/// </summary>
	public void Rebuild() {
		if(isOpen)	{
			Utilities.FindComponent<UISprite>(this.transform,"icon").spriteName=itemUI.spritename;
			Utilities.FindComponent<UILabel>(this.transform,"name").text=Localization.instance.Get(itemUI.itemID.ToString());
			
			stars[0].alpha = 1.0f;
			stars[1].alpha = 0.0f;
			stars[2].alpha = 0.0f;
			stars[3].alpha = 0.0f;
			stars[4].alpha = 0.0f;
			if(itemUI.star == ItemStar.Star1)
			{
				stars[1].alpha = 1.0f;
			}
			else if(itemUI.star == ItemStar.Star2)
			{
				stars[1].alpha = 1.0f;
				stars[2].alpha = 1.0f;
			}
			else if(itemUI.star == ItemStar.Star3)
			{
				stars[1].alpha = 1.0f;
				stars[2].alpha = 1.0f;
				stars[3].alpha = 1.0f;
			}
			else if(itemUI.star == ItemStar.Star4)
			{
				stars[1].alpha = 1.0f;
				stars[2].alpha = 1.0f;
				stars[3].alpha = 1.0f;
				stars[4].alpha = 1.0f;
			}
			
		}
		else {
			Utilities.FindComponent<UISprite>(this.transform,"icon").spriteName=boxtype_ConverUI(boxtype);
			Utilities.FindComponent<UILabel>(this.transform,"name").text=Localization.instance.Get(boxtype.ToString());
			stars[0].alpha = 0.0f;
			stars[1].alpha = 0.0f;
			stars[2].alpha = 0.0f;
			stars[3].alpha = 0.0f;
			stars[4].alpha = 0.0f;
		}
		
	}

	/// <summary>
	/// Maps a box type to its sprite name; any other value gives an empty name.
	/// </summary>
	public static string boxtype_ConverUI(BoxType _boxtype){
		if(_boxtype==BoxType.WoodBox) {
			return "trasure_box1";
		}
		else if(_boxtype==BoxType.StoneBox) {
			return "trasure_box2";
		}
		else if(_boxtype==BoxType.BronzeBox) {
			return "trasure_box3";
		}
		else if(_boxtype==BoxType.SilverBox) {
			return "trasure_box4";
		}
		else if(_boxtype==BoxType.GoldBox) {
			return "trasure_box5";
		}
		else {
			return string.Empty;
		}
	}

	/// <summary>
	/// Disabling the collider stops a second click; the manager is looked up under the parent by
	/// the name RewordBoxManager.
	/// </summary>
	public void OnClick() {
		isOpen = true;
		gameObject.GetComponent<BoxCollider>().enabled=false;
		Rebuild();
		Utilities.FindComponent<RewordBoxManager>(transform.parent,"RewordBoxManager").Check_CanClose();
	}
}
