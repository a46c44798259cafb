
/// <summary>
/// A unit's place in PartyManager: its CharactorUI (null for an empty slot) and the party or bench
/// that holds it.
/// </summary>
public class PartyUnit
{
	public CharactorUI myCharUI;
	public EPartyID WHEREIAM = EPartyID.PID_NOTSET;
}
