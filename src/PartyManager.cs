using System.Collections.Generic;

/// <summary>
/// Holds the five parties (five units each) and the bench. A unit in a ready slot sits in the party
/// of its ready-slot index (0-4 party 1 … 20-24 party 5); every other unit sits on the bench.
/// </summary>
public class PartyManager
{
	#region fields

	private Dictionary< EPartyID, PartyGroup > parties = new Dictionary<EPartyID, PartyGroup>();

	#endregion // fields

	#region methods

	public PartyManager()
	{
		ReSet();
	}

	public static EPartyID GetPartyIDByReadyslotIdx( int idx )
	{
		if( idx < 0 || idx >= 25 )
		{
			return EPartyID.PID_NOTSET;
		}
		return EPartyID.PID_PARTY1 + idx / 5;
	}

	/// <summary>
	/// Null for PID_NOTSET.
	/// </summary>
	public PartyGroup GetPartyByID( EPartyID partyID )
	{
		PartyGroup group = null;
		parties.TryGetValue( partyID, out group );
		return group;
	}

	public void AddPartyByID( EPartyID partyID, ref CharactorUI unit )
	{
		PartyGroup group = GetPartyByID( partyID );
		if( group == null )
		{
			return;
		}

		PartyUnit partyUnit = new PartyUnit();
		partyUnit.myCharUI = unit;
		partyUnit.WHEREIAM = partyID;
		group.AddUnit( unit.WholeIdx, partyUnit );
	}

	public void RemovePartyByID( EPartyID partyID, CharactorUI unit )
	{
		PartyGroup group = GetPartyByID( partyID );
		if( group != null )
		{
			group.RemoveUnit( unit.WholeIdx );
		}
	}

	/// <summary>
	/// A unit moved to the bench takes the next bench position. If the target party is full the
	/// unit stays where it was.
	/// </summary>
	public void MoveUnitToParty( EPartyID fromID, int wholeIdx, EPartyID toID )
	{
		PartyGroup from = GetPartyByID( fromID );
		PartyGroup to = GetPartyByID( toID );
		PartyUnit unit = null;
		if( from == null || to == null || from.RemoveUnit( wholeIdx, out unit ) != EErrorCode.EC_SUCCESS )
		{
			return;
		}

		if( toID == EPartyID.PID_BENCH )
		{
			unit.myCharUI.idx = to.COUNT;
		}
		unit.WHEREIAM = toID;
		if( to.AddUnit( wholeIdx, unit ) != EErrorCode.EC_SUCCESS )
		{
			unit.WHEREIAM = fromID;
			from.AddUnit( wholeIdx, unit );
		}
	}

	/// <summary>
	/// As MoveUnitToParty, and the unit takes the ready-slot index slotIdx.
	/// </summary>
	public void MoveUnitToParty_withIndex( EPartyID fromID, int wholeIdx, EPartyID toID, int slotIdx )
	{
		MoveUnitToParty( fromID, wholeIdx, toID );

		PartyGroup to = GetPartyByID( toID );
		PartyUnit unit = ( to != null ) ? to.GetUnit( wholeIdx ) : null;
		if( unit != null )
		{
			unit.myCharUI.idx = slotIdx;
		}
	}

	/// <summary>
	/// The two units change places, groups and positions (idx) both.
	/// </summary>
	public void SwapUnitToParty( EPartyID partyA, int wholeIdxA, EPartyID partyB, int wholeIdxB )
	{
		PartyGroup groupA = GetPartyByID( partyA );
		PartyGroup groupB = GetPartyByID( partyB );
		if( groupA == null || groupB == null )
		{
			return;
		}

		if( partyA == partyB )
		{
			groupA.SwapPositions( wholeIdxA, wholeIdxB );
			return;
		}

		PartyUnit unitA = groupA.GetUnit( wholeIdxA );
		PartyUnit unitB = groupB.GetUnit( wholeIdxB );
		if( unitA == null || unitB == null )
		{
			return;
		}

		groupA.RemoveUnit( wholeIdxA, out unitA );
		groupB.RemoveUnit( wholeIdxB, out unitB );

		int idxA = unitA.myCharUI.idx;
		unitA.myCharUI.idx = unitB.myCharUI.idx;
		unitB.myCharUI.idx = idxA;

		unitA.WHEREIAM = partyB;
		unitB.WHEREIAM = partyA;
		groupB.AddUnit( wholeIdxA, unitA );
		groupA.AddUnit( wholeIdxB, unitB );
	}

	public void ClearPartyToBench( EPartyID partyID )
	{
		PartyGroup group = GetPartyByID( partyID );
		if( group == null || partyID == EPartyID.PID_BENCH )
		{
			return;
		}

		foreach( CharactorUI unit in group.MYTEAMDATA )
		{
			MoveUnitToParty( partyID, unit.WholeIdx, EPartyID.PID_BENCH );
		}
	}

	/// <summary>
	/// Empties every party and the bench.
	/// </summary>
	public void ReSet()
	{
		parties.Clear();
		for( EPartyID id = EPartyID.PID_PARTY1; id <= EPartyID.PID_PARTY5; id++ )
		{
			PartyGroup group = new PartyGroup();
			group.Init( id, 5 );
			parties.Add( id, group );
		}

		PartyBench bench = new PartyBench();
		bench.Init( EPartyID.PID_BENCH, int.MaxValue );
		parties.Add( EPartyID.PID_BENCH, bench );
	}

	public void PreUpdate( float _deltatime )
	{
		foreach( PartyGroup group in parties.Values )
		{
			group.PreUpdate( _deltatime );
		}
	}

	#endregion // methods
}
