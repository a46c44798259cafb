
/// <summary>
/// Battle scene layers: static blocks the terrain height ray hits, and the props that hide.
/// </summary>
public enum EGameLayer
{
	GL_STATIC_OBJ_BLOCK = 8,
	GL_PROP_BRICK = 9,
}
