// The "Main" scene's pages of machine, star pig, recruiting, guardians, inventory and item building, collection book (jobs 29-34).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] MachineTable()
	{
		return new string[0];
	}
}
