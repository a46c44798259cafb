/// <summary>
/// Defender subclass whose constructor only sets unitID to M_DEFENDER.
/// </summary>
public class MilitiaDefender : Defender {
	public MilitiaDefender() {
		unitID = EUnitID.M_DEFENDER;
	}
}
