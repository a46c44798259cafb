/*
 * Serializable record of one league opponent: name, top unit, level, elo, rank and win and loss
 * counts. The three Result fields are not constructor inputs and always start as NOTYET.
 */
using System;

[Serializable]
public class PVPListData
{
	public string oppName = string.Empty;
	public EUnitID oppHighestUnit;
	public int oppLev;
	public float oppElo;
	public int oppRank;
	public int oppWins;
	public int oppLoses;
	public PVPResult Result_1;
	public PVPResult Result_2;
	public PVPResult Result_3;
	
	public PVPListData(string _oppName, EUnitID _oppHighestUnit, int _oppLev, float _oppElo, int _oppRank, int _oppWins, int _oppLoses) 
	{
		oppName = _oppName;
		oppHighestUnit = _oppHighestUnit;
		oppLev = _oppLev;
		oppElo = _oppElo;
		oppRank = _oppRank;
		oppWins = _oppWins;
		oppLoses = _oppLoses;
		
		Result_1 = PVPResult.NOTYET;
		Result_2 = PVPResult.NOTYET;
		Result_3 = PVPResult.NOTYET;
	}
}
