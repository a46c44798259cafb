/// <summary>
/// Mage subclass whose constructor only sets unitID to M_MAGE.
/// </summary>
public class MilitiaMage : Mage {
	public MilitiaMage() {
		unitID = EUnitID.M_MAGE;
	}
}
