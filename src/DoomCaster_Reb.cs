/// <summary>
/// DoomCaster subclass whose constructor only sets unitID to C_Rebel_DOOMCASTER.
/// </summary>
public class DoomCaster_Reb : DoomCaster {
	public DoomCaster_Reb() {
		unitID = EUnitID.C_Rebel_DOOMCASTER;
	}
}
