// The "Main" scene's pages of opening pages, notices and quests, tutorials, server messages (jobs 5, 7-9).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] OpeningTable()
	{
		return new string[0];
	}
}
