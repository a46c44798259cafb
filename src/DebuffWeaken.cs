using UnityEngine;

/// <summary>
/// Lowers the owner's armor by a fraction of its current value while active. The absolute reduction
/// is stored in weakenAmount so DeActivate can add back the same amount. Activate resets the
/// elapsed timer, so activating again restarts the full Life duration. debuffID is left at its
/// default enum value. The owner's DebuffUpdate_Delegate drives expiry through Destroy.
/// </summary>
public class DebuffWeaken : DebuffBase
{
    private	EDamageType	m_eDamageType = EDamageType.DT_DOT;
    float m_fLife;
    public float Life{
        set { m_fLife = value;}
    }
    
    float m_fAmount;
    public float Amount {
        set { m_fAmount = value;}
    }
    
    Vector3	m_vEffectPos = Vector3.zero;	
    GameObject m_kEffectObj;
    GameObject m_Effect;
    
    bool				m_bActive = false;
    float				m_fElapsed = 0f;
    float				weakenAmount;
    
    public void SetPoisonEffect(GameObject kObj)
    {
        m_kEffectObj = kObj;
    }
    public override void AssignEvents()
    {
        debuffOwner.DebuffUpdate_Delegate += DebuffUpdate;
        debuffOwner.debuffsApplied.Add(this);
    }
    public override void UnAssignEvents()
    {
        debuffOwner.DebuffUpdate_Delegate -= DebuffUpdate;
        debuffOwner.debuffsApplied.Remove(this);
    }
    public override void Activate()
    {
        AssignEvents();

        // For example, armor of 40 with an Amount of 0.25 gives a weakenAmount of 10, leaving
        // armor at 30.
        weakenAmount = debuffOwner.armor * m_fAmount;
        debuffOwner.armor -= weakenAmount;
        
        Add_DeBuffIcon();
        
        m_fElapsed  = 0f;
        
        m_bActive = true;
    }
    public override void DeActivate()
    {
        UnAssignEvents();

        debuffOwner.armor += weakenAmount;
        // Clearing the stored amount means a second DeActivate adds back nothing, so armor cannot
        // be restored twice.
        weakenAmount = 0f;
        
        debuffOwner.m_ePSkillDeBuff = PowerSkillID.None;
        Remove_DeBuffIcon();
        Destroy(m_Effect);

        m_bActive = false;
    }
    public override void Destroy()
    {
        DeActivate();
        Destroy(this.gameObject);
    }
    public override void DebuffUpdate(float fTime)
    {
        if (!m_bActive)	{ return; }
        
        m_fElapsed += fTime;
        if (m_fElapsed > m_fLife )
        {
            Destroy();
        }
    }
}
