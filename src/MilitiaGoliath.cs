/// <summary>
/// Goliath subclass whose constructor only sets unitID to M_GOLIATH.
/// </summary>
public class MilitiaGoliath : Goliath {
	public MilitiaGoliath() {
		unitID = EUnitID.M_GOLIATH;
	}
}
