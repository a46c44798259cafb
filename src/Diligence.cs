/// <summary>
/// Diligence levels from None upward; Max_Count, value 6, counts the entries before it.
/// </summary>
public enum Diligence {
    None = 0,
    Lazybones,
    Easygoing,
    Standard,
    Hardworker,
    Workholick,
    Max_Count
}
