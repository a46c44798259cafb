/// <summary>
/// Archer subclass whose constructor only sets unitID to M_ARCHER.
/// </summary>
public class MilitiaArcher : Archer {
	public MilitiaArcher() {
		unitID = EUnitID.M_ARCHER;
	}
}
