/// <summary>
/// Elementalist subclass whose constructor only sets unitID to M_ELEMENTALIST.
/// </summary>
public class MilitiaElementalist : Elementalist {
	public MilitiaElementalist() {
		unitID = EUnitID.M_ELEMENTALIST;
	}
}
