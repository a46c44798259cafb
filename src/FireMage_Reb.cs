/// <summary>
/// FireMage subclass whose constructor only sets unitID to C_Rebel_FIREMAGE.
/// </summary>
public class FireMage_Reb : FireMage {
	public FireMage_Reb() {
		unitID = EUnitID.C_Rebel_FIREMAGE;
	}
}
