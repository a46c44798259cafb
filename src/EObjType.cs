/// <summary>
/// Object categories numbered from zero, with EOT_NOTSET as the unset value.
/// </summary>
public enum EObjType
{
	EOT_NOTSET,
	EOT_UNIT,
	EOT_EFFECT,
	EOT_PROJ,
	EOT_UI
}
