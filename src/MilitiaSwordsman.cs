/// <summary>
/// Swordsman subclass whose constructor only sets unitID to M_SWORDSMAN.
/// </summary>
public class MilitiaSwordsman : Swordsman {
	public MilitiaSwordsman() {
		unitID = EUnitID.M_SWORDSMAN;
	}
}
