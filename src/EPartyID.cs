/// <summary>
/// Party slots: PID_NOTSET 0, PID_PARTY1 to PID_PARTY5 as 1 to 5, and PID_BENCH 6.
/// </summary>
public enum EPartyID {
    PID_NOTSET,
    PID_PARTY1,
    PID_PARTY2,
    PID_PARTY3,
    PID_PARTY4,
    PID_PARTY5,
    PID_BENCH
}
