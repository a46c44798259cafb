/// <summary>
/// AssaultKnight subtype that only changes unitID to C_Rebel_ASSAULTKNIGHT; its behaviour is
/// inherited.
/// </summary>
public class AssaultKnight_Reb : AssaultKnight
{
	public AssaultKnight_Reb()
	{
		unitID = EUnitID.C_Rebel_ASSAULTKNIGHT;
	}
}
