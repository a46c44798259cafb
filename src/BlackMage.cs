/// <summary>
/// Mage subclass whose constructor only sets unitID to C_BLACKMAGE.
/// </summary>
public class BlackMage : Mage {
	public BlackMage() {
		unitID = EUnitID.C_BLACKMAGE;
	}
}
