/*
 * Runs a damaging area spawned by FireWall_Skill. It tracks living enemies of its owner inside its
 * trigger and, each second of the owner's skill updates, deals the owner's current damage times
 * damageModifier to each. After procTicks ticks it clears the list, resets its count and unhooks
 * from the owner's updates. The owner is taken from skillParent whenever that is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class FireWall_Logic : MonoBehaviour {

    public BaseUnit owner;
    public SkillBase skillParent;
    public EDamageType damageType;
        
    private float elapsedTime = 0;
    private int numTicks = 0;

    public float damageModifier = 1f;
    public int procTicks = 2;

    List<BaseUnit> unitsAffected = new List<BaseUnit>();

    bool bActive = true;

    /// <summary>
    /// skillParent is set after the object exists, so FireWall_Skill calls this again by hand to
    /// resolve owner and subscribe.
    /// </summary>
    public void Awake() {
        if(skillParent != null) {
            owner = skillParent.GetSkillOwner();
        }
        if(owner != null) {
            Debug.Log("FireWall_Logic Assign");
            owner.SkillUpdate_Delegate += SkillUpdate;
        }
    }

    void OnDestroy() {
        if(owner != null) {
            Debug.Log("FireWall_Logic UnAssign");
            owner.SkillUpdate_Delegate -= SkillUpdate;
        }
    }

    void Start() {
        if(skillParent != null) {
            owner = skillParent.GetSkillOwner();
        }
    }

    void SkillUpdate(float _deltatime) {
        if(!bActive)
            return;

        elapsedTime += _deltatime;

        if(elapsedTime >= 1f) {
            numTicks ++;
            // Resetting to 0 drops any overshoot, so a count of 1.3 becomes 0 and the 0.3 is lost.
            elapsedTime = 0;

            foreach(BaseUnit unit in unitsAffected) {
                // Damage is read at each tick, so changes to the owner's damage apply mid-effect;
                // 100 damage with modifier 0.5 gives 50 per tick.
                unit.TakeDamage(owner.GetDamage() * damageModifier, owner, damageType);
            }

            if(numTicks >= procTicks) {
                unitsAffected.Clear();
                numTicks = 0;
                OnDestroy();
            }
        }
    }

    void OnTriggerEnter(Collider collision) {
        BaseUnit unit = collision.gameObject.GetComponent<BaseUnit>();
        if(unit == null)
            return;

        // Dead units are ignored on both entry and exit.
        if(unit.unitState == EUnitState.US_DEAD)
            return;

        if(unit.teamType != owner.teamType) {
            unitsAffected.Add(unit);
        }
    }

    void OnTriggerExit(Collider collision) {
        if(collision == null)
            return;

        BaseUnit unit = collision.gameObject.GetComponent<BaseUnit>();
        if(unit == null)
            return;

        if(unit.unitState == EUnitState.US_DEAD)
            return;

        if(unit.teamType != owner.teamType) {
            unitsAffected.Remove(unit);
        }
    }
}
