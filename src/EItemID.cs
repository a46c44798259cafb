/// <summary>
/// Item and passive-skill identifiers grouped into numbered ranges: regular gear categories each
/// sit between a Min_ and a Max_ marker with gaps between categories, scrolls take 180 to 182, hero
/// gear is packed densely from 1000, and passive skills run upward from PSkillStart at 2000.
/// </summary>
public enum EItemID
{
    I_NONE,

    // PWeapons
    Min_WEAPON_RIGHT = 1,
    //explicitly stated to prevent errors
    WR_SWORD = 2,
    WR_BASTARDSWORD,
    WR_DRAGONSLAYER,
    WR_BOW,
    WR_LONGBOW,
    WR_CROSSBOW,
    WR_HEAVYCROSSBOW,
    WR_STAFF,
    WR_SPEAR,
    WR_LANCE,
    WR_LONGSPEAR,
    WR_SCIMITAR,
    WR_MACE,
    WR_WAND,
    WR_CLUB,
    WR_COLUMN,
    WR_TREE,
    WR_DAGGER,
    WR_CUTLASS,
    WR_RAPIER,
    /// <summary>
    /// One past WR_RAPIER (21), so this is 22; the regular Min/Max markers bracket their items
    /// exclusively, weapons here spanning 2 to 21.
    /// </summary>
    Max_WEAPON_RIGHT,

    // Active Sheilds
    Min_WEAPON_LEFT = 52,
    //explicitly stated to prevent errors
    WL_SHIELD = 53,
    WL_KITESHIELD,
    WL_HEATERSHIELD,
    WL_PISTOL,
    /// <summary>
    /// Left-hand items run 53 to 56, leaving this marker at 57.
    /// </summary>
    Max_WEAPON_LEFT,

    // Armors
    Min_ARMOR = 87,
    //explicitly stated to prevent errors
    A_CLOTHARMOR = 88,
    A_LEATHERARMOR,
    A_STEELARMOR,
    Max_ARMOR,

    // Movement
    Min_MOVEMENT = 121,
    //explicitly stated to prevent errors
    M_BOOTS = 122,
    M_HORSE,
    M_FINEHORSE,
    M_PEGASUS,
    M_CLYDESDALE,
    Max_MOVEMENT,

    // Accessories
    Min_ACCESSORY = 157,
    //explicitly stated to prevent errors
    AC_RING = 158,
    AC_BRACELET,
    AC_PENDANT,
    AC_SMALLTALISMAN,
    AC_MEDIUMTALISMAN,
    AC_BIGTALISMAN,
    AC_HORSEARMOR,
    AC_JAVELIN,
    AC_TWINJAVELIN,
    /// <summary>
    /// Accessories run 158 to 166, so this is 167 and stays below the scroll values.
    /// </summary>
    Max_ACCESSORY,

    //Scroll
    ScrollProtection = 180,
    ScrollRecorvary = 181,
    ScrollRepair = 182,

    // Hero Items
    H_WR_SWORD = 1000,
    H_WR_BASTARDSWORD,
    H_WR_DRAGONSLAYER,
    H_WR_BOW,
    H_WR_LONGBOW,
    H_WR_CROSSBOW,
    H_WR_HEAVYCROSSBOW,
    H_WR_STAFF,
    H_WR_SPEAR,
    H_WR_LANCE,
    H_WR_LONGSPEAR,
    H_WR_SCIMITAR,
    H_WR_MACE,
    H_WR_WAND,
    H_WR_CLUB,
    H_WR_COLUMN,
    H_WR_TREE,
    H_WR_DAGGER,
    H_WR_CUTLASS,
    H_WR_RAPIER,

    // PWeapons
    H_Min_WEAPON_RIGHT = H_WR_SWORD,
    /// <summary>
    /// Unlike Max_WEAPON_RIGHT, this bound equals the last hero weapon (1019) rather than one past
    /// it; because H_WL_SHIELD follows this member, it takes 1020.
    /// </summary>
    H_Max_WEAPON_RIGHT = H_WR_RAPIER,

    // Active Sheilds
    H_WL_SHIELD,
    H_WL_KITESHIELD,
    H_WL_HEATERSHIELD,
    H_WL_PISTOL,

    // Active Sheilds
    H_Min_WEAPON_LEFT = H_WL_SHIELD,
    H_Max_WEAPON_LEFT = H_WL_PISTOL,

    // Armors	
    H_A_CLOTHARMOR,
    H_A_LEATHERARMOR,
    H_A_STEELARMOR,

    // Armors
    H_Min_ARMOR = H_A_CLOTHARMOR,
    H_Max_ARMOR = H_A_STEELARMOR,

    // Movement
    H_M_BOOTS,
    H_M_HORSE,
    H_M_FINEHORSE,
    H_M_PEGASUS,
    H_M_CLYDESDALE,

    // Movement
    H_Min_MOVEMENT = H_M_BOOTS,
    H_Max_MOVEMENT = H_M_CLYDESDALE,

    // Accessories
    H_AC_RING,
    H_AC_BRACELET,
    H_AC_PENDANT,
    H_AC_SMALLTALISMAN,
    H_AC_MEDIUMTALISMAN,
    H_AC_BIGTALISMAN,
    H_AC_HORSEARMOR,
    H_AC_JAVELIN,
    H_AC_TWINJAVELIN,

    // Accessories
    H_Min_ACCESSORY = H_AC_RING,
    H_Max_ACCESSORY = H_AC_TWINJAVELIN,

    // Passive skills

    PSkillStart = 2000,
    Destruction,
    Gravity,
    Vengeance,
    Enchantment,
    Frost,
    Weaken,
    Piercing,
    Protection,
    Assassin,
    Silence,
    Medic,
    Saint,
    Commander,
    Thunder,
    Purification,
    Savage,
    Phoenix,
    LighteningFlash,
    Vampire,
    Brawler,


    PSkillEnd
}
