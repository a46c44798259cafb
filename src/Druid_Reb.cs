/// <summary>
/// Druid subtype that only changes unitID to C_Rebel_DRUID; its behaviour is inherited.
/// </summary>
public class Druid_Reb : Druid
{
	public Druid_Reb()
	{
		unitID = EUnitID.C_Rebel_DRUID;
	}
}
