/*
 * Opens the shared card tooltip on click. The card's enum name is the title key, and the localized
 * text under that name plus _desc is the description.
 */
using UnityEngine;

public class CardTooltipIcon : MonoBehaviour
{
	public CardTooltip tooltipPage;
	
	public ChanceCard cardID;
	
	public void OnClick()
	{
		tooltipPage.gameObject.SetActiveRecursively(true);
		tooltipPage.Set( cardID.ToString() , Localization.instance.Get( cardID.ToString()+"_desc" ) );
	}
}
