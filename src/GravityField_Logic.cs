using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Damage field placed by GravityField_Skill: slows enemies on entry and damages those inside once
/// per second for procTicks ticks.
/// </summary>
public class GravityField_Logic : MonoBehaviour
{
	[System.NonSerialized]
	public int procTicks = 2;
	private float elapsedTime = 0;
	private int numTicks = 0;
	private bool bActive = true;

	public BaseUnit owner;
	public GravityField_Skill skillParent;
	public float slowDebuffPer;
	
	List<BaseUnit> unitsAffected = new List<BaseUnit>();
	[System.NonSerialized]
	public float damagePerTick;

	public void Awake()
	{
		// Owner is usually null when Unity calls Awake, so the skill calls Awake again after
		// setting owner.
		if(owner != null)
		{
			Debug.Log("GravityField_Logic Assign");
			owner.SkillUpdate_Delegate += SkillUpdate;
		}
	}
	
	/// <summary>
	/// Remove SkillUpdate
	/// </summary>
	void OnDestroy()
	{
		if(owner != null)
		{
			Debug.Log("GravityField_Logic UnAssign");
			owner.SkillUpdate_Delegate -= SkillUpdate;
		}
		
	}

	void SkillUpdate(float _deltatime)
	{
		if(!bActive)
			return;

		//do some damage
		elapsedTime += _deltatime;
		if(elapsedTime >= 1) //every 1 seconds
		{
			numTicks++;
			// Subtracting one second keeps the leftover time, e.g. 1.3 s leaves 0.3 s toward the
			// next tick.
			elapsedTime--;
			foreach(BaseUnit units in unitsAffected)
			{
				units.TakeDamage(damagePerTick,owner, skillParent.damageType);
			}

			//end damage after defined amount of ticks
			if(numTicks >= procTicks)
			{
				// After the last tick the field stops dealing damage but stays until its timed
				// destroy.
				bActive = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider collision)
	{
		BaseUnit unit = collision.gameObject.GetComponent<BaseUnit>();

		if(unit == null)
		{
			return;
		}

		//if the object in our field is an enemy apply debuff
		if(unit.teamType != owner.teamType)
		{
			if(unit.unitState != EUnitState.US_DEAD)
			{
				Blizzard_Debuff newBlizzDebuff = (Instantiate(Resources.Load("Prefabs/Debuffs/Blizzard_Debuff")) as GameObject).GetComponent<Blizzard_Debuff>();
				newBlizzDebuff.SetDebuffOwner(unit);
				newBlizzDebuff.SetDebuffCaster(owner);
				newBlizzDebuff.movementSpeedPer = slowDebuffPer;
				newBlizzDebuff.AssignEvents();
				newBlizzDebuff.Activate ();
				
				// A unit re-entering is added again and would take damage once per entry on each
				// tick.
				unitsAffected.Add(unit);
			}
		}
	}

	/// <summary>
	/// Remove units from the list that leave
	/// </summary>
	/// <param name="collision"></param>
	void OnTriggerExit(Collider collision)
	{
		if(collision == null)
		{
			return;
		}

		BaseUnit unit = collision.gameObject.GetComponent<BaseUnit>();

		if(unit == null)
		{
			return;
		}

		//if the object in our field is an enemy remove debuff
		if(unit.teamType != owner.teamType)
		{
			// The slow debuff is not removed here; only the damage list changes.
			unitsAffected.Remove(unit);
		}

	}
}
