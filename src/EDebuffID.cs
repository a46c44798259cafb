/// <summary>
/// Debuff identifiers numbered from zero, with DI_NOTSET at 0 as the unset value.
/// </summary>
public enum EDebuffID {
	DI_NOTSET,
	DI_POISON,
	DI_BLIZZARD,
	DI_SILENCE,
	DI_TESTOFICE,
	DI_IGNITION,
}
