/// <summary>
/// Last-login time units from seconds to months, with LL_NOTSET at 0.
/// </summary>
public enum ELastLogin
{
    LL_NOTSET,
    LL_SEC,
    LL_MIN,
    LL_HOUR,
    LL_DAY,
    LL_MONTHS
}
