/// <summary>
/// Kinds of damage numbered from zero, with DT_NOTSET as the unset value.
/// </summary>
public enum EDamageType {
	DT_NOTSET,
	DT_MELEE,
	DT_RANGE,
	DT_MAGIC,
	DT_DOT,
	DT_PURE
}
