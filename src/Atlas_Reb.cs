/// <summary>
/// Atlas subtype that only changes unitID to C_Rebel_ATLAS; its behaviour is inherited.
/// </summary>
public class Atlas_Reb : Atlas
{
	public Atlas_Reb()
	{
		unitID = EUnitID.C_Rebel_ATLAS;
	}
}
