/// <summary>
/// BlackMage subclass whose constructor only sets unitID to C_Rebel_BLACKMAGE.
/// </summary>
public class BlackMage_Reb : BlackMage {
	public BlackMage_Reb() {
		unitID = EUnitID.C_Rebel_BLACKMAGE;
	}
}
