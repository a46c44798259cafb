// The "Main" scene's pages of store, honour store, coupons, tax, day timer, keys, achievements, daily reward, chance card, gifts, time events (jobs 35-45).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] StoreTable()
	{
		return new string[0];
	}
}
