/// <summary>
/// Battle phases numbered from zero in declaration order, BS_NOTSET being 0.
/// </summary>
public enum EBattleState
{
    BS_NOTSET,
    BS_INIT,
    BS_CLASSCOMBO,
    BS_COMEDOWN,
    BS_COMBAT,
    BS_ENDCOMBAT,
    BS_BOSSTAUNT,
    BS_CLASSCOMBOAPPLY,
    BS_PAUSE,
    BS_ELEMENTAL_DANCEBATTLE
}
