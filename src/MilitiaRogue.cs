/// <summary>
/// Rogue subclass whose constructor only sets unitID to M_ROGUE.
/// </summary>
public class MilitiaRogue : Rogue {
	public MilitiaRogue() {
		unitID = EUnitID.M_ROGUE;
	}
}
