/// <summary>
/// Pairs a skill ID with its ClassSkillDataType, both given to the constructor.
/// </summary>
public class ClassSkillData {
	public SkillID skillID;
	public ClassSkillDataType Type;
	public ClassSkillData(SkillID _skillID, ClassSkillDataType _Type)
	{
		skillID = _skillID;
		Type = _Type;
	}
	
}
