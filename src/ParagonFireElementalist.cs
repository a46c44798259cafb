/// <summary>
/// FireElementalist subtype that only sets unitID to P_FIREELEMENTALIST; it keeps the ignition
/// switching.
/// </summary>
public class ParagonFireElementalist : FireElementalist
{
	public ParagonFireElementalist()
	{
		unitID = EUnitID.P_FIREELEMENTALIST;
	}
}
