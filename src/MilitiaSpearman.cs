/// <summary>
/// Spearman subclass whose constructor only sets unitID to M_SPEARMAN.
/// </summary>
public class MilitiaSpearman : Spearman {
	public MilitiaSpearman() {
		unitID = EUnitID.M_SPEARMAN;
	}
}
