// The "Main" scene's pages of league, ranks, leaderboards, challenge mode (jobs 18-22).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] LeagueTable()
	{
		return new string[0];
	}
}
