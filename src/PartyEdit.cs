/*
 * Runs the party editing panel and the bench group that units move to and from. The panel opens
 * and closes the editor and toggles a dismiss mode shown on the cursor and on a button. It can
 * also auto-fill the open party from the bench through the player's party manager, then redraws
 * the ready slot manager, the owned slot manager and the party action page.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bench group: it accepts units with no capacity check and flags each one as outside a ready slot.
/// </summary>
public class PartyBench : PartyGroup
{
	#region methods

	public override EErrorCode AddUnit( int wholeIdx, PartyUnit unit )
	{
		if( myTeam.ContainsKey( wholeIdx ) )
		{
			//has data exist
			return EErrorCode.EC_FAIL;
		}

		unit.myCharUI.isreadyslot = false;
		myTeam.Add( wholeIdx, unit );

		return EErrorCode.EC_SUCCESS;
	}
	/// <summary>
	/// Hands back the removed unit without clearing its ready flag; a missing key gives EC_FAIL and
	/// a null unit.
	/// </summary>
	public override EErrorCode RemoveUnit( int wholeIdx, out PartyUnit removedUnit )
	{
		if( myTeam.ContainsKey( wholeIdx ) )
		{
			PartyUnit tempObject = null;
			if( myTeam.TryGetValue( wholeIdx, out tempObject ) )
			{
				removedUnit = tempObject;
				myTeam.Remove( wholeIdx );
				return EErrorCode.EC_SUCCESS;
			}
			else
			{
				removedUnit = null;
				return EErrorCode.EC_FAIL;
			}
		}
		removedUnit = null;
		return EErrorCode.EC_FAIL;
	}

	#endregion // methods
}

public class PartyEdit : MonoBehaviour, IpanelDepthManager {
	#region fields

	public Main mainUI;
	public PartyAct partyActPage;
	public UiShowHideManager showHideMan;
	public ReadySlotManager readySlot;
	public HaveSlotManager haveSlot;
	
	/// <summary>
	/// Index of the party being edited, 0 to 4; RecommendSort maps it to a party ID and a first
	/// slot.
	/// </summary>
	public int currntOpen_partyidx = -1;
	
	public UIAtlas Dimissicon_atlas;
	public UISprite Dimiss_icon;
	public UILabel Dimiss_label;
	public string Dimiss_spriteName = string.Empty;

	public BoxCollider backblock;

	private bool duringRecommendSort = false;

	public AudioClip OpenPartyEditClick_Sound;

	#endregion // fields

	#region methods

	public void ReorganizeDone()
	{
		partyActPage.OnReorganize();
	}
	public void RecommendSort()
	{
		if( SoundManager.instance!= null ) SoundManager.instance.PlaySEAudioProcess(OpenPartyEditClick_Sound, false);
		if( !duringRecommendSort )
		{
			duringRecommendSort = true;
			
			PartyManager pm = PlayerData.instance._PartyManager;
			
			EPartyID targetpartyid  = EPartyID.PID_NOTSET;
			int indexStart = 0;

			// Each party owns five slot indices, so the first slot is five times the party index:
			// party 2 starts at 10.
			switch(currntOpen_partyidx)
			{
			    case 0:
			    indexStart = 0;
				targetpartyid = EPartyID.PID_PARTY1;
			    break;
			
			    case 1:indexStart = 5;
				targetpartyid = EPartyID.PID_PARTY2;
			    break;
			
			    case 2:indexStart = 10;
				targetpartyid = EPartyID.PID_PARTY3;
			    break;
			
			    case 3:indexStart = 15;
				targetpartyid = EPartyID.PID_PARTY4;
			    break;
			
			    case 4:indexStart = 20;
				targetpartyid = EPartyID.PID_PARTY5;
			    break;
			}

			// Emptying the party first puts its units back on the bench, so they are ranked along
			// with the rest.
			pm.ClearPartyToBench( targetpartyid );

			PartyGroup targetparty = pm.GetPartyByID( targetpartyid );
			PartyGroup benchTeam = pm.GetPartyByID( EPartyID.PID_BENCH );

			// Snapshot of the bench, taken once; picked units leave it by position while the bench
			// itself changes as units move.
			List<CharactorUI> tempBenchList = new List<CharactorUI>( benchTeam.MYTEAMDATA );
			
			while( tempBenchList.Count > 0 && targetparty.COUNT < targetparty.CAPITAL )
			{
				CharactorUI bestUnit = null;
				int indextemp = 0;
				
				for( int i = 0 ; i < tempBenchList.Count ; i++ )
				{
					if( bestUnit == null )
					{
						bestUnit = tempBenchList[i];
						indextemp = i;
					}
					else
					{
						int combatpoint1 = CharactorUI.Get_Salary( bestUnit );
						int combatpoint2 = CharactorUI.Get_Salary( tempBenchList[i] );
						
						// The strict comparison keeps the earlier unit on a salary tie, so the
						// scan finds the highest salary: with salaries 3, 7, 7 the second unit
						// wins.
						if( combatpoint1 < combatpoint2 )
						{
							bestUnit = tempBenchList[i];
							indextemp = i;
						}
					}
				}
				
				pm.MoveUnitToParty_withIndex( EPartyID.PID_BENCH, bestUnit.WholeIdx, targetpartyid, indexStart );
				
				// Renumbers the remaining bench units from 0 upward in the group's enumeration
				// order, closing the gap the move left.
				for( int i = 0 ; i < benchTeam.COUNT ; i++ )
				{
					benchTeam.MYTEAMDATA[i].idx = i;
				}
				
				indexStart++;
				// The slot index and the snapshot advance together, so the next pick lands in the
				// following slot; indextemp indexes the snapshot, not the bench.
				tempBenchList.RemoveAt(indextemp);
			}
			
			readySlot.OnStart( currntOpen_partyidx );
			haveSlot.Start();

			partyActPage.Rebuild();

			duringRecommendSort = false;
		}
	}
	public void ReadyDimiss()
	{
		if( SoundManager.instance!= null ) SoundManager.instance.PlaySEAudioProcess(OpenPartyEditClick_Sound, false);

		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

		// Leaving dismiss mode clears the custom cursor; entering it shows the dismiss icon as the
		// cursor.
		if( PlayerData.instance.partyDismissMode )
		{
			UICursor.Clear();
			PlayerData.instance.partyDismissMode = false;
		}
		else
		{
			UICursor.Set( Dimissicon_atlas, Dimiss_spriteName, 0.7f );
			PlayerData.instance.partyDismissMode = true;
		}

		UpdateDimissButton();
	}
	public void UpdateDimissButton()
	{
		if( PlayerData.instance.partyDismissMode )
		{
			Dimiss_icon.spriteName = "button_large_green";
			Dimiss_label.text = Localization.instance.Get( "Enddismiss_partyedit" );
		}
		else
		{
			Dimiss_icon.spriteName = "button_large_orange";
			Dimiss_label.text = Localization.instance.Get( "dismiss_partyedit" );
		}
	}
	#endregion // methods

	#region MonoBehaviour methods

	public void OnOpen()
	{
		// Resets both the sort guard and dismiss mode, so every opening starts idle whatever state
		// the last session left.
		duringRecommendSort = false;
		gameObject.SetActive( true );
		backblock.enabled = true;
		PlayerData.instance.partyEditorMode = true;//inparty editor mode
		PlayerData.instance.partyDismissMode = false;

		if( PlayerData.instance.partyDismissMode )
		{
			Dimiss_icon.spriteName = "button_large_green";
			Dimiss_label.text = Localization.instance.Get( "Enddismiss_partyedit" );
		}
		else
		{
			Dimiss_icon.spriteName = "button_large_orange";
			Dimiss_label.text = Localization.instance.Get( "dismiss_partyedit" );
		}

		readySlot.ApplyReadySlot();
		haveSlot.ApplyHaveSlot();
	}
	public void OnClose()
	{
		backblock.enabled = false;
		gameObject.SetActive( false );
		// Dismiss mode is cleared before UpdateDimissButton, so the button is left orange for the
		// next opening.
		PlayerData.instance.partyDismissMode = false;
		UICursor.Clear();
		UpdateDimissButton();
		PlayerData.instance.partyEditorMode = false;//close party editor mode
		// Closing calls the action page's ReorganizeDone, while this class's own ReorganizeDone
		// calls OnReorganize.
		partyActPage.ReorganizeDone();
	}
	public void CloseOrBack_SendMessage()
	{
		ReorganizeDone();
	}
	#endregion // MonoBehaviour methods
	
	#region IpanelDepthManager implementation
	
	public GameObject GetGameobject()
	{
		return this.gameObject;
	}
	
	#endregion
}
