// The "Main" scene's pages of friends, invite codes, chat, options, back key and rating (jobs 46-50).
using System;
using System.Collections.Generic;

public static partial class Scenes
{
	static string[] FriendTable()
	{
		return new string[0];
	}
}
