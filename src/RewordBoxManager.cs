/*
 * Fills a reward screen's row of box slots from per-type box counts, rolls one random item for
 * each box, and records the results. OnOpen must run first: it zeroes the counts, resets every
 * slot to an empty item and hides it. Set then activates slots in gold, silver, bronze, stone,
 * wood order. For each slot it asks Set_itemUI for a tier-weighted item with a random star count,
 * then pushes every filled slot's item onto the player's stacked reward list and saves it.
 * Check_CanClose runs after filling and again on each slot click, and shows the close button only
 * once every slot holding an item has been opened.
 */
using UnityEngine;
using System.Collections.Generic;

public class RewordBoxManager : MonoBehaviour {
	/// <summary>
	/// Supplies the per-box-type tier ratios that Set_itemUI reads.
	/// </summary>
	public RewordBoxDB _rewordBoxDB;
	/// <summary>
	/// Total of the five per-type counts, computed in Set; zero means no box was granted.
	/// </summary>
	public int WantBox_Count;
	public int WoodBox_Count;
	public int StoneBox_Count;
	public int BronzeBox_Count;
	public int SilverBox_Count;
	public int GoldBox_Count;
	/// <summary>
	/// Mirrors whether the close button is active; only Check_CanClose sets it true.
	/// </summary>
	public bool CanClose;
	/// <summary>
	/// Slots in display order; Set fills them from index 0 and never past the list's end, so the
	/// list length caps how many boxes are shown.
	/// </summary>
	public List<RewordBoxSlot> BoxGameObj = new List<RewordBoxSlot>();
	/// <summary>
	/// Resets the screen before Set: counts go to zero, and each slot gets Init (item none,
	/// collider on, closed) and is hidden with its children. Set relies on this because it adds
	/// every slot whose item is not none to the reward stack, so a slot still holding an item from
	/// an earlier call would be added again.
	/// </summary>
	public void OnOpen() {
		CanClose = false;
		if (PlayerData.instance.workdonemode) {
		}
		WantBox_Count = 0;
		WoodBox_Count = 0;
		StoneBox_Count = 0;
		BronzeBox_Count = 0;
		SilverBox_Count = 0;
		GoldBox_Count = 0;
		foreach(RewordBoxSlot obj in BoxGameObj) {
			obj.Init();
			obj.gameObject.SetActiveRecursively(false);
		}
	}


	

	/// <summary>
	/// Takes the count of each box type, fills slots best type first, rolls an item per slot,
	/// stores the rolled items, then refreshes the close state. Example with four slots and 1 gold,
	/// 2 silver, 3 wood: slot 0 is gold, slots 1 and 2 silver, slot 3 wood, and the other two wood
	/// boxes are dropped by the count guard.
	/// </summary>
	public void Set(int _woodBox_Count,int _stoneBox_Count,int _bronzeBox_Count,int _silverBox_Count,int _goldBox_Count
	) { 
		WoodBox_Count = _woodBox_Count;
		StoneBox_Count = _stoneBox_Count;
		BronzeBox_Count = _bronzeBox_Count;
		SilverBox_Count = _silverBox_Count;
		GoldBox_Count = _goldBox_Count;
		// A zero or negative total takes the empty path below instead of filling slots.
		WantBox_Count = WoodBox_Count+StoneBox_Count+BronzeBox_Count+SilverBox_Count+GoldBox_Count;
		if(WantBox_Count>0){
			if(WantBox_Count<=BoxGameObj.Count) {

				// count is the next free slot index and is shared across the five type loops, so
				// each type continues where the previous one stopped.
				int count = 0;
				for(int i=0;i<GoldBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.GoldBox;

						// The slot is activated and given its box type before the roll; if
						// Set_itemUI returns null the slot's Set ignores it and the Init item of
						// none stays, so the box is shown but adds nothing to the reward stack.
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.GoldBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}

				// Silver boxes start at the slot after the last gold one.
				for(int i=0;i<SilverBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.SilverBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.SilverBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}

				for(int i=0;i<BronzeBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.BronzeBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.BronzeBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}


				for(int i=0;i<StoneBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.StoneBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.StoneBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}

				// Wood boxes come last, so they are the first to be dropped when the total exceeds
				// the slot count.
				for(int i=0;i<WoodBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.WoodBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.WoodBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}

			}
			else {
				
				// Reached when more boxes are wanted than there are slots; the guard inside each
				// loop stops filling at BoxGameObj.Count, so the types filled first are the ones
				// kept.
				int count = 0;
				for(int i=0;i<GoldBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.GoldBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.GoldBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}
				
				for(int i=0;i<SilverBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.SilverBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.SilverBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}
				
				for(int i=0;i<BronzeBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.BronzeBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.BronzeBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}
				
				
				for(int i=0;i<StoneBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.StoneBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.StoneBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}
				
				for(int i=0;i<WoodBox_Count;i++) {		
					
					if(count<BoxGameObj.Count) {
						BoxGameObj[count].gameObject.SetActiveRecursively(true);
						BoxGameObj[count].boxtype = BoxType.WoodBox;
						
						ItemUI _itemUI = new ItemUI(ItemID.none,-1);
						_itemUI = Set_itemUI(BoxType.WoodBox);
						BoxGameObj[count].Set(_itemUI);	
						count++;
					}
					
				}

			}

			// Walks every slot, not only those filled in this call, so skipping items whose ID is
			// none is what keeps unused and empty-rolled slots out of the stack.
			for(int i=0;i<BoxGameObj.Count;i++) {
				if(BoxGameObj[i].itemUI.itemID!=ItemID.none) {
					PlayerData.instance.Stack_rewardItem.item.Add(BoxGameObj[i].itemUI);
				}

			}

			// With network player data the stack goes through PlayerData's network save; otherwise
			// the stack saves itself.
			if(GameMain.instance.bNetworkPlayerData) {
				PlayerData.instance.Save_StackRewardItem_NET();
			}
			else {
				PlayerData.instance.Stack_rewardItem.Save();
			}

		}
		else {
			// With no boxes only a message is set, and only in workdonemode; the slots stay hidden
			// from OnOpen.
			NotExistAnyBox();
		}

		// Runs on both paths; when no slot holds an item nothing blocks closing, so the close
		// button appears at once.
		Check_CanClose();
	}

	/// <summary>
	/// Closing is allowed only when each slot holding a real item has been opened; slots whose item
	/// is none never block it. The button is looked up two levels up by the name CloseButton and
	/// hidden first, so it ends up visible only when this check passes.
	/// </summary>
	public void Check_CanClose() {
		bool b = true;
		CanClose = false;
		transform.parent.parent.FindChild("CloseButton").gameObject.SetActive(false);
		foreach(RewordBoxSlot obj in BoxGameObj) {
			if(obj.itemUI.itemID!=ItemID.none) {
				if(obj.isOpen==false) {
					b = false;
				}
			}
		}
		if(b) {
			CanClose=true;
			transform.parent.parent.FindChild("CloseButton").gameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Sets the localized empty message on the parent's "message" label only when workdonemode is
	/// on; otherwise does nothing.
	/// </summary>
	public void NotExistAnyBox() {
		if(PlayerData.instance.workdonemode) {
			Utilities.FindComponent<UILabel>(transform.parent,"message").text = Localization.instance.Get("Empty_message_ExplorerWorkDone");
		}
	}

	/// <summary>
	/// Rolls one item for a box type in two steps: f_tierchance picks an item tier from the box's
	/// cumulative ratios and f_chance picks a star count by difficulty. Returns null rather than an
	/// item of none when the tier roll exceeds the sum of the three ratios or no difficulty branch
	/// matches.
	/// </summary>
	public ItemUI Set_itemUI(BoxType _boxtype) {

		float f_point1 = 0;
		float f_point2 = 0;
		float f_point3 = 0;
		float f_point4 = 0;

		// Difficulty is forced to 1 here before any of the comparisons below, so only the branch
		// equal to that value is ever reached. The player's own value is put back after the roll.
		var savedDifficulty = PlayerData.instance.stageDifficulty;
		PlayerData.instance.stageDifficulty = 1;
		
		ItemUI _itemUI = new ItemUI(ItemID.none,-1);
		
		
		// Tiers are tested cumulatively: with ratios 0.5, 0.3 and 0.2, a tier roll of 0.6 fails
		// the first test (0.6 > 0.5) and passes the second (0.6 <= 0.8), giving tier 2.
		RewordBoxDB.RewordItemData _rewordItemData = _rewordBoxDB.Get_RewordItemDatas(_boxtype);
		float f_tierchance = UnityEngine.Random.Range(0.0f,1.0f);//티어를 랜덤으로 지정
		float f_chance = UnityEngine.Random.Range(0.0f,1.0f);//별의 갯수를 랜덤을 지정
		// The float Range can return exactly 1.0, so when the ratios sum to 1 the last tier test
		// still succeeds because each test uses <=.
		if(f_tierchance<=_rewordItemData.reward_tier1_item_ratio)
		{
			List<ItemID> itemlist = ItemDB.Get_tier1_Item();
			// The integer Range excludes its upper bound, so the index stays inside the list; each
			// tier list must be non-empty, since Range(0,0) returns 0 and itemlist[0] would then
			// throw.
			int randomnumber = UnityEngine.Random.Range(0,itemlist.Count);
			if(PlayerData.instance.stageDifficulty==(int)Difficulty.easy)
			{
				
				// Easy: a star roll up to 0.95 gives one star and anything above gives two; for
				// example, 0.97 gives Star2.
				f_point1 = 0.95f;
				f_point2 = 0.05f;
				
				if(f_chance<=f_point1)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star1);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
			}
			else if(PlayerData.instance.stageDifficulty==(int)Difficulty.normal)
			{
				// Normal: up to 0.70 gives one star and up to 1.00 gives two; for example,
				// f_chance 0.8 gives Star2.
				f_point1 = 0.70f;
				f_point2 = 0.30f;
				f_point3 = 0.0f;
				
				if(f_chance<=f_point1)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star1);
					_itemUI = newitem;
				}
				else if(f_chance<=f_point1+f_point2)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star3);
					_itemUI = newitem;
				}
			}
			else if(PlayerData.instance.stageDifficulty==(int)Difficulty.hard)
			{
				// Hard starts at two stars: up to 0.50 gives Star2, and above that up to 1.00
				// gives Star3; for example, 0.7 gives Star3.
				f_point2 = 0.50f;
				f_point3 = 0.50f;
				f_point4 = 0.0f;
				
				if(f_chance<=f_point2)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
				else if(f_chance<=f_point2+f_point3)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star3);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star4);
					_itemUI = newitem;
				}
			}
		}
		else if(f_tierchance<=_rewordItemData.reward_tier1_item_ratio+_rewordItemData.reward_tier2_item_ratio)
		{
			// Tier 2 uses the same difficulty and star thresholds as tier 1; only the item list
			// differs.
			List<ItemID> itemlist = ItemDB.Get_tier2_Item();
			int randomnumber = UnityEngine.Random.Range(0,itemlist.Count);
			if(PlayerData.instance.stageDifficulty==(int)Difficulty.easy)
			{
				
				f_point1 = 0.95f;
				f_point2 = 0.05f;
				
				if(f_chance<=f_point1)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star1);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
			}
			else if(PlayerData.instance.stageDifficulty==(int)Difficulty.normal)
			{
				f_point1 = 0.70f;
				f_point2 = 0.30f;
				f_point3 = 0.0f;
				
				if(f_chance<=f_point1)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star1);
					_itemUI = newitem;
				}
				else if(f_chance<=f_point1+f_point2)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star3);
					_itemUI = newitem;
				}
			}
			else if(PlayerData.instance.stageDifficulty==(int)Difficulty.hard)
			{
				f_point2 = 0.50f;
				f_point3 = 0.50f;
				f_point4 = 0.0f;
				
				if(f_chance<=f_point2)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
				else if(f_chance<=f_point2+f_point3)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star3);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star4);
					_itemUI = newitem;
				}
			}
		}
		else if(f_tierchance<=_rewordItemData.reward_tier1_item_ratio+_rewordItemData.reward_tier2_item_ratio+_rewordItemData.reward_tier3_item_ratio)
		{
			// Tier 3 is the last band; a tier roll beyond the sum of the three ratios matches no
			// branch and leaves the item as none.
			List<ItemID> itemlist = ItemDB.Get_tier3_Item();
			int randomnumber = UnityEngine.Random.Range(0,itemlist.Count);
			if(PlayerData.instance.stageDifficulty==(int)Difficulty.easy)
			{
				
				f_point1 = 0.95f;
				f_point2 = 0.05f;
				
				if(f_chance<=f_point1)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star1);
					_itemUI= newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
			}
			else if(PlayerData.instance.stageDifficulty==(int)Difficulty.normal)
			{
				f_point1 = 0.70f;
				f_point2 = 0.30f;
				f_point3 = 0.0f;
				
				if(f_chance<=f_point1)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star1);
					_itemUI = newitem;
				}
				else if(f_chance<=f_point1+f_point2)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star3);
					_itemUI = newitem;
				}
			}
			else if(PlayerData.instance.stageDifficulty==(int)Difficulty.hard)
			{
				f_point2 = 0.50f;
				f_point3 = 0.50f;
				f_point4 = 0.0f;
				
				if(f_chance<=f_point2)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star2);
					_itemUI = newitem;
				}
				else if(f_chance<=f_point2+f_point3)
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star3);
					_itemUI = newitem;
				}
				else
				{
					ItemUI newitem = new ItemUI(itemlist[randomnumber],-1);
					newitem.Set_Star(ItemStar.Star4);
					_itemUI = newitem;
				}
			}
		}


		// No return comes before this point, so the restore runs on every path, including rolls
		// that produce no item.
		PlayerData.instance.stageDifficulty = savedDifficulty;

		// An item of none becomes null, which RewordBoxSlot.Set ignores without redrawing the
		// slot.
		if(_itemUI.itemID!=ItemID.none)
		{
			
			return _itemUI;
			
			
		}
		else
		{
			return null;
		}


		
	}

}
