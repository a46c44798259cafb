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
}
