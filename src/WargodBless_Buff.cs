/*
 * Raises the owner's dodge threshold by a flat, level-scaled amount, using the owner's Dodge_Skill
 * or creating one as a child. Set_Level applies the bonus and needs buffOwner and dodgeskill_Obj
 * to be set. UnAssignEvents takes the stored bonus back off. Activate shows an effect at one and a
 * half times the owner's height.
 */
using UnityEngine;

public class WargodBless_Buff : BuffBase
{
	private GameObject effect;
	public GameObject dodgeskill_Obj;
	private Dodge_Skill dodgeskill;
	public GameObject Effect_Obj;
	
	private float DodgeAdded = 0f;
	
	private Vector3 effectPos = Vector3.zero;
	
	public WargodBless_Buff() : base()
	{
		buffID = EBuffID.BI_WARGODBLESS;
	}
	
	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);
	}
	
	public void Set_Level(int lev)
	{
		// GetComponentInChildren also finds a Dodge_Skill on the owner itself, not only on its
		// children.
		dodgeskill = buffOwner.GetComponentInChildren<Dodge_Skill>();
		if(dodgeskill == null)
		{
			// A created skill is parented to the owner, given the owner as its skill owner and has
			// its events assigned, and nothing in this class removes it when the buff ends.
			dodgeskill = (Instantiate(dodgeskill_Obj) as GameObject).GetComponent<Dodge_Skill>();
			dodgeskill.transform.parent = buffOwner.transform;
			dodgeskill.SetSkillOwner(buffOwner);
			dodgeskill.AssignEvents();
		}

		// The bonus is flat, not proportional: level 2 adds 0.1 to the threshold whatever its
		// current value.
		DodgeAdded = 0.05f*lev * 1.0f;
		Debug.Log("WargodBless_Buff(" + lev + " - CastingSpeed : before(" + dodgeskill.dodgeThreshold + ") after(" + (dodgeskill.dodgeThreshold+DodgeAdded) + ")");
		// DodgeAdded is added once; the outer assignment stores the same sum again.
		dodgeskill.dodgeThreshold = dodgeskill.dodgeThreshold += DodgeAdded;
	}
	
	public override void UnAssignEvents ()
	{
		// DodgeAdded is subtracted here, so the threshold loses the bonus after the buff ends.
		if (dodgeskill != null)
		{
			dodgeskill.dodgeThreshold -= DodgeAdded;
		}
		buffOwner.BuffUpdate_Delegate -= BuffUpdate;
		buffOwner.buffsApplied.Remove (this);
	}
	
	public override void Activate ()
	{
		AssignEvents ();

		if (Effect_Obj != null)
		{
			effect = Instantiate(Effect_Obj) as GameObject;
			effectPos = buffOwner.transform.localPosition;
			effectPos.y = buffOwner.unitHeight * 1.5f;
			effect.transform.localPosition = effectPos;
			effect.transform.parent = buffOwner.transform;
		}

		bActive = true;
		Add_BuffIcon();
	}
	
	public override void DeActivate ()
	{
		UnAssignEvents ();
		
		bActive = false;
		
		if (effect != null)
		{
			Destroy(effect);
		}
		
		Remove_BuffIcon ();
	}
	
	public override void Destroy ()
	{
		DeActivate ();
		Destroy (gameObject);
	}
}
