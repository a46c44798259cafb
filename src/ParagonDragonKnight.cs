/// <summary>
/// DragonKnight subclass whose constructor only sets unitID to P_DRAGONKNIGHT.
/// </summary>
public class ParagonDragonKnight : DragonKnight {
	public ParagonDragonKnight() {
		unitID = EUnitID.P_DRAGONKNIGHT;
	}
}
