/// <summary>
/// Basher subclass that sets unitID P_BASHER and class UC_KNIGHT.
/// </summary>
public class ParagonBasher : Basher {
	public ParagonBasher() {
		unitID = EUnitID.P_BASHER;
		unitClass = EUnitClass.UC_KNIGHT;
		spawnClass = unitClass;
	}
}
