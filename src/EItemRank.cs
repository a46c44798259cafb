/// <summary>
/// Item ranks: IR_NOTSET is -1, so IR_BASE is 0 and IR_5STAR is 5.
/// </summary>
public enum EItemRank {
    IR_NOTSET = -1,
    IR_BASE,
    IR_1STAR,
    IR_2STAR,
    IR_3STAR,
    IR_4STAR,
    IR_5STAR
}
