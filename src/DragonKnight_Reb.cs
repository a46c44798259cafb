/// <summary>
/// DragonKnight subclass whose constructor only sets unitID to C_Rebel_DRAGONKNIGHT.
/// </summary>
public class DragonKnight_Reb : DragonKnight {
	public DragonKnight_Reb() {
		unitID = EUnitID.C_Rebel_DRAGONKNIGHT;
	}
}
