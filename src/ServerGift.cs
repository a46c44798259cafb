/// <summary>
/// Plain data holder for one server gift: every field is public and it has no behavior.
/// </summary>
public class ServerGift
{
	public int 				index;

	public Why_ServerGift 	why_ID;
	public What_ServerGift	what_ID;
	
	public ItemID 			itemID;
	public ItemStar 		itemStar;

	public EUnitID 			charID;
	
	public Rarity           rarity;

	public int 				Amount;
}
