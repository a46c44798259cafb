/// <summary>
/// Ninja subclass whose constructor only sets unitID to P_NINJA.
/// </summary>
public class ParagonNinja : Ninja {
	public ParagonNinja() {
		unitID = EUnitID.P_NINJA;
	}
}
