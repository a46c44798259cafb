using UnityEngine;

/// <summary>
/// Awake fetches this collider, so the component must be on the same object.
/// </summary>
[RequireComponent(typeof(SphereCollider))]
public class AuraBase : SkillBase {
    protected SphereCollider sphereCollider;
    public float auraRadius;

    /// <summary>
    /// Every aura is tagged as an aura skill before any subclass constructor runs.
    /// </summary>
    public AuraBase() {
        skillType = ESkillType.ST_AURA;
    }

    public virtual void Awake() {
        sphereCollider = gameObject.GetComponent<SphereCollider>();
    }

    /// <summary>
    /// The first buff of type T under the unit that this aura's owner gave, or null, so that
    /// leaving one aura never removes a buff another caster gave.
    /// </summary>
    protected T FindOwnersBuff<T>(Component unit) where T : BuffBase {
        foreach(T found in unit.GetComponentsInChildren<T>()) {
            if(found.skillOwner == skillOwner)
                return found;
        }
        return null;
    }
}
