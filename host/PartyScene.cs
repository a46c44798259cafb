// The "Main" scene's pages of away report, parties and work, party edit, unit info and equipment, level-up, exams, unit creator (jobs 23-28, 51).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] PartyTable()
	{
		return new string[0];
	}
}
