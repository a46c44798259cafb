
/// <summary>
/// The player's five parties by index (PartySlotLock, party_name).
/// </summary>
public enum TEAMPARTY
{
	MY_TEAM_1 = 0,
	MY_TEAM_2,
	MY_TEAM_3,
	MY_TEAM_4,
	MY_TEAM_5,
}
