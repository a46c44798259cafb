/// <summary>
/// Mage subclass whose constructor only sets unitID to C_FIREMAGE.
/// </summary>
public class FireMage : Mage {
	public FireMage() {
		unitID = EUnitID.C_FIREMAGE;
	}
}
