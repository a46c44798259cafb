// The "Main" scene's pages of dungeons and bandits, invasions and restores, buildings (jobs 15-17).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] DungeonTable()
	{
		return new string[0];
	}
}
