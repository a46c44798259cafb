/// <summary>
/// Striker subclass whose constructor only sets unitID to P_STRIKER.
/// </summary>
public class ParagonStriker : Striker {
	public ParagonStriker() {
		unitID = EUnitID.P_STRIKER;
	}
}
