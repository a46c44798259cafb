/// <summary>
/// In-game UI identifiers numbered from zero: PID_NOTESET is 0, and the left and right skill
/// descriptions are 1 and 2.
/// </summary>
public enum EIngameuiID
{
    PID_NOTESET,

    PID_SKILLDESC_LEFT,
    PID_SKILLDESC_RIGHT,

    /// <summary>
    /// Guardian effect entries run consecutively from 3 (misswhite) to 16 (mimicker).
    /// </summary>
    PID_GUARDIANEFFECT_misswhite,
    PID_GUARDIANEFFECT_parvati,
    PID_GUARDIANEFFECT_tiamat,
    PID_GUARDIANEFFECT_minerva,
    PID_GUARDIANEFFECT_thoth,
    PID_GUARDIANEFFECT_hanuman,
    PID_GUARDIANEFFECT_bellona,
    PID_GUARDIANEFFECT_fortuna,
    PID_GUARDIANEFFECT_valkyrie,
    PID_GUARDIANEFFECT_zephyr,
    PID_GUARDIANEFFECT_odin,
    PID_GUARDIANEFFECT_phanes,
    PID_GUARDIANEFFECT_chione,
    PID_GUARDIANEFFECT_mimicker
}
