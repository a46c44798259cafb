/// <summary>
/// Atlas subtype that only sets unitID to P_ATLAS; its skill switching is inherited.
/// </summary>
public class ParagonAtlas : Atlas
{
	public ParagonAtlas()
	{
		unitID = EUnitID.P_ATLAS;
	}
}
