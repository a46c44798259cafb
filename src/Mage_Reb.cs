/// <summary>
/// Mage subclass whose constructor only sets unitID to C_Rebel_MAGE.
/// </summary>
public class Mage_Reb : Mage {
	public Mage_Reb() {
		unitID = EUnitID.C_Rebel_MAGE;
	}
}
