/// <summary>
/// DoomCaster subclass whose constructor only sets unitID to P_DOOMCASTER.
/// </summary>
public class ParagonDoomCaster : DoomCaster {
	public ParagonDoomCaster() {
		unitID = EUnitID.P_DOOMCASTER;
	}
}
