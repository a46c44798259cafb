/*
 * Drives an earthquake area after it is spawned. It tracks enemies of the owner entering and
 * leaving its trigger and, once per accumulated second of the owner's skill updates, damages each
 * of them by damagePerTick. After procTicks ticks it stops and unhooks itself, and one tick
 * earlier it turns off particle looping so the visual winds down with the damage.
 */
using UnityEngine;
using System.Collections.Generic;

public class Earthquake_Logic : MonoBehaviour {

    public BaseUnit owner;
    private float elapsedTime = 0;
    private int numTicks = 0;

    [System.NonSerialized]
    public float damagePerTick;
    [System.NonSerialized]
    public int procTicks = 2;

    public Earthquake_Skill skillParent;

    List<BaseUnit> unitsAffected = new List<BaseUnit>();

    bool bActive = true;

    /// <summary>
    /// Subscribes only if owner is already set; Earthquake_Skill calls this again after assigning
    /// owner.
    /// </summary>
    public void Awake() {
        if(owner != null) {
            Debug.Log("Earthquake_Logic Assign");
            owner.SkillUpdate_Delegate += SkillUpdate;
        }
    }

    void OnDestroy() {
        if(owner != null) {
            Debug.Log("Earthquake_Logic UnAssign");
            owner.SkillUpdate_Delegate -= SkillUpdate;
        }
    }

    void SkillUpdate(float _deltatime) {
        if(!bActive)
            return;

        elapsedTime += _deltatime;

        if(elapsedTime >= 1f) {
            numTicks ++;
            // Subtracting 1 keeps the remainder, so frames of 0.6 + 0.6 = 1.2 give one tick and
            // carry 0.2 forward.
            elapsedTime -= 1;

            foreach(BaseUnit unit in unitsAffected) {
                unit.TakeDamage(damagePerTick, owner, skillParent.damageType);
            }

            // With procTicks 3, looping stops after tick 2 so the particles can finish by tick 3.
            if(numTicks == procTicks -1) {
                ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>();
                for(int i = 0; i < particles.Length; i++) {
                    particles[i].loop = false;
                }
            }
            if(numTicks >= procTicks) {
                bActive = false;
                // Called directly to leave the owner's updates, and bActive also blocks any later
                // call.
                OnDestroy();
            }
        }
    }

    void OnTriggerEnter(Collider collision) {
        BaseUnit unit = collision.gameObject.GetComponent<BaseUnit>();
        if(unit == null)
            return;

        // Only units on a different team from the owner are tracked.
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

        if(unit.teamType != owner.teamType) {
            unitsAffected.Remove(unit);
        }
    }
}
