/// <summary>
/// FireMaster subclass whose constructor only sets unitID to C_Rebel_FIREMASTER.
/// </summary>
public class FireMaster_Reb : FireMaster {
	public FireMaster_Reb() {
		unitID = EUnitID.C_Rebel_FIREMASTER;
	}
}
