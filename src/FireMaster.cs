/// <summary>
/// FireMage subclass whose constructor only sets unitID to C_FIREMASTER.
/// </summary>
public class FireMaster : FireMage {
	public FireMaster() {
		unitID = EUnitID.C_FIREMASTER;
	}
}
