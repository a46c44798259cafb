/// <summary>
/// FireMaster subclass whose constructor only sets unitID to P_FIREMASTER.
/// </summary>
public class ParagonFireMaster : FireMaster {
	public ParagonFireMaster() {
		unitID = EUnitID.P_FIREMASTER;
	}
}
