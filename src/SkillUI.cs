/// <summary>
/// A serializable pair of a skill ID and the slot position, idx, where SkillSlot displays it.
/// </summary>
[System.Serializable]
public class SkillUI
{
	//=============================================
	//	Common
	//=============================================
	public SkillID skillID;
	public int idx = -1;
	
	public SkillUI ( SkillID skillID, int index )
	{
		this.skillID = skillID;
		this.idx = index;		
	}
}
