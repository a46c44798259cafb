
/// <summary>
/// Values of PlayerData.isHonorItemProtection: Show is set when the server reports a guard time,
/// Second when a protection pack has just been bought (a 24-hour count).
/// </summary>
public static class HonorItemProtectionType
{
	public const int HonorItemProtection_None = 0;
	public const int HonorItemProtection_Show = 1;
	public const int HonorItemProtection_Second = 2;
}
