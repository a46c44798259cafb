/// <summary>
/// FireMage subclass whose constructor only sets unitID to C_DOOMCASTER.
/// </summary>
public class DoomCaster : FireMage {
	public DoomCaster() {
		unitID = EUnitID.C_DOOMCASTER;
	}
}
