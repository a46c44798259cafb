/// <summary>
/// PirateSwordsman subclass whose constructor only sets unitID to P_PIRATESWORDSMAN.
/// </summary>
public class ParagonPirateSwordsman : PirateSwordsman {
	public ParagonPirateSwordsman() {
		unitID = EUnitID.P_PIRATESWORDSMAN;
	}
}
