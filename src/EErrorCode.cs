/// <summary>
/// Result codes: EC_SUCCESS is 0, EC_FAIL 1 and EC_OVERCAPITAL 2.
/// </summary>
public enum EErrorCode
{
    EC_SUCCESS,
    EC_FAIL,
    EC_OVERCAPITAL
}
