/// <summary>
/// Declares only an empty constructor, so an instance holds no data.
/// </summary>
public class CharacterHolder
{
	public CharacterHolder()
	{
		
	}
}
