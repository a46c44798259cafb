/*
 * Serializable record of one invasion opponent entry: name, highest unit, level and talk text,
 * each set once by the constructor.
 */
using System;

[Serializable]
public class InvasionListData
{
	public string oppName = string.Empty;
	public EUnitID oppHighestUnit;
	public int oppLev;
	public string oppTalk = string.Empty;

	public InvasionListData(string _oppName, EUnitID _oppHighestUnit, int _oppLev, string _oppTalk) 
	{
		oppName = _oppName;
		oppHighestUnit = _oppHighestUnit;
		oppLev = _oppLev;
		oppTalk = _oppTalk;
	}
}
