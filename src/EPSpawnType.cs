/// <summary>
/// Spawn modes World, Parent and Ground (0 to 2), followed by their Once variants (3 to 5).
/// </summary>
public enum EPSpawnType
{
        World,
        Parent,
		Ground,
        WorldOnce,
        ParentOnce,
		GroundOnce
}
