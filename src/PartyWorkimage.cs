/*
 * Shows an icon for the party's activity. Normal hides it, and any other unlisted state leaves the
 * sprite unchanged.
 */
using UnityEngine;

public class PartyWorkimage : MonoBehaviour
{	
	public UISprite Workicon;
	
	public void Set( PartyState _state)
	{
		if( _state == PartyState.Normal )
		{ Workicon.alpha = 0;}
		else if( _state == PartyState.Training )
		{
			Workicon.alpha = 1; Workicon.spriteName = "training";}
		else if( _state == PartyState.Explorer )
		{
			Workicon.alpha = 1; Workicon.spriteName = "adventure";}
		else if( _state == PartyState.Study )
		{
			Workicon.alpha = 1; Workicon.spriteName = "study";}
	}
}
