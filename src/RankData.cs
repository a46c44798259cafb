/// <summary>
/// Serializable ranking record holding rank, tier, display name, leader unit and leader level; the
/// copy constructor copies every field into a new instance.
/// </summary>
[System.Serializable]
public class RankData
{
	public int Rank;
	
	public LeagueTier Tier = LeagueTier.tier_1;

	public string Name = string.Empty;
		
	public EUnitID LeaderID;
	public int LeaderLev;

	public RankData(){}
	
	public RankData(RankData _tempRankData)
	{
		Tier	  = _tempRankData.Tier;
		Rank        = _tempRankData.Rank;
		
		Name   	  = _tempRankData.Name;		
		LeaderID 	  = _tempRankData.LeaderID;		
		LeaderLev = _tempRankData.LeaderLev;
	}
}
