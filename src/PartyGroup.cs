/*
 * Holds one party's units keyed by their whole index, with a capacity set by Init. AddUnit marks
 * units as being in a ready slot and the single-argument RemoveUnit clears that mark, while
 * SwapPositions trades only the units' idx values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PartyGroup
{
	#region fields

	private EPartyID partyID;
	protected Dictionary< int, PartyUnit > myTeam = new Dictionary<int, PartyUnit>();
	/// <summary>
	/// Stays -1 until Init, so before then AddUnit returns EC_OVERCAPITAL for every new unit, since
	/// a count of 0 is not below -1.
	/// </summary>
	private int teamCap = -1;

	#endregion // fields

	#region properties

	/// <summary>
	/// Built fresh on every read, in dictionary enumeration order rather than idx order; changing
	/// the list leaves the team unchanged.
	/// </summary>
	public List< CharactorUI > MYTEAMDATA
	{
		get
		{
			List<CharactorUI> resultArray = new List<CharactorUI>();
			resultArray.Clear();
			foreach( PartyUnit unit in myTeam.Values )
			{
				resultArray.Add( unit.myCharUI );
			}
			return resultArray;
		}
	}
	public int COUNT
	{
		get
		{
			return myTeam.Count;
		}
	}
	public int CAPITAL
	{
		get
		{
			return teamCap;
		}
	}

	#endregion // properties

	#region methods

	public void PreUpdate( float _deltatime )
	{
		if( Input.GetKeyDown( KeyCode.F12 ) )
		{
			if( myTeam.Count == 1 && partyID == EPartyID.PID_PARTY1 )
			{
				// F12 cycles the idx of the unit stored under key 0 through 0 to 4, wrapping 4
				// back to 0.
				if( myTeam[0].myCharUI.idx < 4 )
				{
					myTeam[0].myCharUI.idx++;
				}
				else
				{
					myTeam[0].myCharUI.idx = 0;
				}
			}
		}
	}
	public virtual void Init( EPartyID _partyID, int _capital )
	{
		partyID = _partyID;
		teamCap = _capital;
	}
	/// <summary>
	/// Hands back the removed unit but leaves its ready flag as it was.
	/// </summary>
	public virtual EErrorCode RemoveUnit( int wholeIdx, out PartyUnit removedUnit  )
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
	public virtual EErrorCode RemoveUnit( int wholeIdx )
	{
		if( myTeam.ContainsKey( wholeIdx ) )
		{
			PartyUnit tempObject = null;
			if( myTeam.TryGetValue( wholeIdx, out tempObject ) )
			{
				tempObject.myCharUI.isreadyslot = false;
				myTeam.Remove( wholeIdx );
				return EErrorCode.EC_SUCCESS;
			}
			return EErrorCode.EC_FAIL;
		}
		return EErrorCode.EC_FAIL;
	}
	public virtual PartyUnit GetUnit( int wholeIdx )
	{
		if( myTeam.ContainsKey( wholeIdx ) )
		{
			PartyUnit tempObject = null;
			myTeam.TryGetValue( wholeIdx, out tempObject );
			return tempObject;
		}
		return null;
	}
	public virtual bool CheckContainUnit( int wholeIdx )
	{
		if( myTeam.ContainsKey( wholeIdx ) )
		{
			return true;
		}

		return false;
	}
	public virtual EErrorCode AddUnit( int wholeIdx, PartyUnit unit )
	{
		if( myTeam.ContainsKey( wholeIdx ) )
		{
			//has data exist
			return EErrorCode.EC_FAIL;
		}

		// Capacity is checked only after the duplicate test, so a duplicate gives EC_FAIL even
		// when the team is full; with capacity 5, a sixth unit gets EC_OVERCAPITAL.
		if( myTeam.Count < teamCap )
		{
			unit.myCharUI.isreadyslot = true;
			myTeam.Add( wholeIdx, unit );
			return EErrorCode.EC_SUCCESS;
		}
		else
		{
			return EErrorCode.EC_OVERCAPITAL;
		}
	}
	public virtual bool SwapPositions( int wholeIdxA, int wholeIdxB )
	{
		if( myTeam.ContainsKey( wholeIdxA ) && myTeam.ContainsKey( wholeIdxB ) )
		{
			PartyUnit tempUnit1 = null;
			int idx1 = -1;
			
			PartyUnit tempUnit2 = null;
			int idx2 = -1;
			
			myTeam.TryGetValue( wholeIdxA, out tempUnit1 );
			myTeam.TryGetValue( wholeIdxB, out tempUnit2 );

			idx1 = tempUnit1.myCharUI.idx;
			idx2 = tempUnit2.myCharUI.idx;
			
			// Only the idx fields trade places; each unit stays under its own key.
			tempUnit1.myCharUI.idx = idx2;
			tempUnit2.myCharUI.idx = idx1;

			return true;
		}
		return false;
	}
	#endregion // methods
}
