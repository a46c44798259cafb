/*
 * Serializable record pairing a buff UI identifier, None by default, with a count.
 */
using System;

[Serializable]
public class BuffUIData
{
	public int StaticCount;

	public BuffUIID buffuiID = BuffUIID.None;
}
