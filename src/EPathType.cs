/// <summary>
/// Path flags as distinct powers of two, terrain kinds in the low bits and blockers from 2^16 up,
/// so values combine with bitwise OR.
/// </summary>
public enum EPathType
{
    PT_DIRT = 1,            // 1

    PT_WATER = 16,          // 16
    PT_FOREST = 256,        // 256
    PT_FIRE = 4096,         // 4096

    PT_BLOCK_OBJ = 65536,               // 256*256    2^8*2^8 = 2^16
    PT_BLOCK_STRUCTURE = 1048576,       // 65536*16   2^16*2^4 = 2^20
    PT_BLOCK_UNIT = 16777216,           // 65536*256  2^16*2^8 = 2^24
    PT_BLOCK_DOOR = 268435456,          // 65536*4096 2^16*2^12 = 2^28

    /// <summary>
    /// The static mask is 2^16 + 2^20 = 1114112; the all mask adds units but not doors.
    /// </summary>
    PT_BLOCK_STATIC_MASK = PT_BLOCK_OBJ | PT_BLOCK_STRUCTURE,
    PT_BLOCK_ALL_MASK = PT_BLOCK_OBJ | PT_BLOCK_STRUCTURE | PT_BLOCK_UNIT
}
