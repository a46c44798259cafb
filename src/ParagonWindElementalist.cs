/// <summary>
/// WindElementalist subtype that only sets unitID to P_WINDELEMENTALIST.
/// </summary>
public class ParagonWindElementalist : WindElementalist
{
	public ParagonWindElementalist()
	{
		unitID = EUnitID.P_WINDELEMENTALIST;
	}
}
