/// <summary>
/// Knight subclass whose constructor only sets unitID to M_KNIGHT.
/// </summary>
public class MilitiaKnight : Knight {
	public MilitiaKnight() {
		unitID = EUnitID.M_KNIGHT;
	}
}
