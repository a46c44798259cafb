/// <summary>
/// Rogue subclass whose constructor only sets unitID to C_PIRATE.
/// </summary>
public class Pirate : Rogue {
	public Pirate() {
		unitID = EUnitID.C_PIRATE;
	}
}
