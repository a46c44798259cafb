/*
 * A trigger-volume component that tracks enemy units inside its collider. Once per accumulated
 * second, it deals skillParent.damageAmount to each of them. It subscribes to the owner's
 * SkillUpdate delegate in Awake and unsubscribes in OnDestroy. On the final of procTicks ticks it
 * stops and unsubscribes itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterPillar_Logic : MonoBehaviour {
	// Variables:
	public BaseUnit owner;
	public WaterPillar_Skill skillParent;
	private float elapsedTime = 0.0f;
	private int numTicks = 0;
	public int procTicks = 2;
	private bool bActive = true;
	
	private List<BaseUnit> unitsAffected = new List<BaseUnit>();
	
	public void Awake()
	{
		// The owner comes from skillParent only if skillParent is already set when Awake runs;
		// with no owner, nothing is subscribed.
		if (skillParent != null) {
			owner = skillParent.GetSkillOwner();
		}
		
		if (owner != null) {
			UnityEngine.Debug.Log ("WaterPillar_Logic Assign");
			owner.SkillUpdate_Delegate += SkillUpdate;
		}
    }
	
    void OnDestroy()
	{
		if (owner != null) {
			UnityEngine.Debug.Log ("WaterPillar_Logic UnAssign");
			owner.SkillUpdate_Delegate -= SkillUpdate;
		}
    }
	
	private void SkillUpdate(float _deltatime) {
		if (!bActive) {
			return;
		}
		
		elapsedTime += _deltatime;
		
		// The leftover time is carried over: 0.7 + 0.5 = 1.2 gives one tick and keeps 0.2. Each
		// call gives at most one tick, however large the delta.
		if (elapsedTime >= 1.0f) {
			numTicks ++;
			elapsedTime -= 1.0f;

			foreach (BaseUnit u in unitsAffected) {
				u.TakeDamage(skillParent.damageAmount, owner, skillParent.damageType);
			}
			
			if (numTicks >= procTicks) {
				bActive = false;
				// Calling OnDestroy directly only unsubscribes from the owner; the component and
				// its object stay alive.
				OnDestroy();
			}
		}
	}
	
	private void OnTriggerEnter(UnityEngine.Collider collision) {
		BaseUnit targetUnit = collision.gameObject.GetComponent<BaseUnit>();
		if (targetUnit == null) {
			return;
		}
		// Only units on another team are tracked. Add does not check for duplicates, and Remove
		// takes out one occurrence.
		if (targetUnit.teamType != owner.teamType) {
			unitsAffected.Add(targetUnit);
		}
      }
	
	private void OnTriggerExit(UnityEngine.Collider collision) {
		if (collision == null) {
			return;
		}

		BaseUnit targetUnit = collision.gameObject.GetComponent<BaseUnit>();
		if (targetUnit == null) {
			return;
		}
		if (targetUnit.teamType != owner.teamType) {
			unitsAffected.Remove(targetUnit);
		}
	}
}
