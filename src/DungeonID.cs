/// <summary>
/// Dungeon IDs 1 to 7, with Start at -1 and max_DungeonIdx at 8.
/// </summary>
public enum DungeonID
{
    Start = -1,
    None = 0,
    Dungeon_1,
    Dungeon_2,
	Dungeon_3,
	Dungeon_4,
	Dungeon_5,
	Dungeon_6,
	Dungeon_7,
    max_DungeonIdx

}
