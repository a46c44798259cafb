using UnityEngine;

/// <summary>
/// Base for all skills. It owns the cooldown timer and the ready flag.
/// </summary>
public class SkillBase : UnityEngine.MonoBehaviour
{
	protected BaseUnit skillOwner;					// The owner unit
	public ESkillType skillType;					// The skill type
	protected ESkillID skillID;						// Skill id
	public float cooldown = 0.0f;					// Skill cooldown
	[System.NonSerialized] public float timer = 0.0f;						// Skill cooldown timer
	[System.NonSerialized] public bool bSkillReady = false;				// If the skill is ready
	[System.NonSerialized] public bool bPlayingAnimation = false;			// If the extra skill is playing an animation. If it is playing an animation no base attacks can be performed.
	public bool bCanBeSilence = false;				// If this skill can be silenced
	public string skillAnimString = string.Empty;	// The name of the skill animation
	public string skillAnimString2 = string.Empty; // The name of the 2nd skill animation for skills with 2 animations
	
	public BaseUnit GetSkillOwner() { return skillOwner; }
	public virtual void SetSkillOwner(BaseUnit unit) 
	{ 
		skillOwner = unit; 
        // The cooldown is scaled once per call, so calling this twice applies the modifier twice.
        cooldown *= skillOwner.cooldownModifier;
		skillOwner.SkillUpdate_Delegate += SkillUpdate;
	}
	
	public ESkillType SKILLTYPE { get { return skillType; } }
	public ESkillID SKILLID { get { return skillID; } }
	
	public virtual void SkillUpdate(float dTime) 
	{
        // A zero cooldown never counts down, so bSkillReady keeps whatever value it was last
        // given.
        if(cooldown == 0)
        {
            return;
        }
		// A silenced owner's silenceable skills freeze their cooldown rather than keep counting.
		if (bCanBeSilence == true) {
			if (skillOwner.bSilenced == true) {
				return;
			}	
		}
		

		
		if (bSkillReady == false) {
			timer -= dTime;
		}
		
		if (timer <= 0.0f && bSkillReady == false) {
			bSkillReady = true;
		}
	}
	
	public virtual void AssignEvents() { }
	public virtual void UnAssignEvents() { }
	
	// Dodge
	public virtual bool Dodges() 
	{ 
		return false; 
	}
	
	public virtual void DoSkill() { }
	
	public virtual void SkillAnimEnded() 
	{
		bPlayingAnimation = false;
	}
}
