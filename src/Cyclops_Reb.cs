/// <summary>
/// Cyclops subtype that only changes unitID to C_Rebel_CYCLOPS; its behaviour is inherited.
/// </summary>
public class Cyclops_Reb : Cyclops
{
	public Cyclops_Reb()
	{
		unitID = EUnitID.C_Rebel_CYCLOPS;
	}
}
