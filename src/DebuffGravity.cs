using UnityEngine;

/// <summary>
/// Lowers the owner's attackSpeedMultiplier by the flat Amount while active, and adds the same
/// Amount back on DeActivate. Amount is read again at restore time, so it should not change between
/// Activate and DeActivate. debuffID keeps its default enum value because no constructor sets it.
/// The owner's DebuffUpdate_Delegate drives expiry, and Destroy reverses the change and removes the
/// GameObject.
/// </summary>
public class DebuffGravity : DebuffBase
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

        // This is a flat subtraction, not a proportional one. For example, a multiplier of 1.0
        // with an Amount of 0.3 becomes 0.7.
        debuffOwner.attackSpeedMultiplier -= m_fAmount;
        Add_DeBuffIcon();

        m_bActive = true;
    }
    public override void DeActivate()
    {
        UnAssignEvents();
        
        debuffOwner.attackSpeedMultiplier += m_fAmount;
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
        
        // Expiry happens once elapsed time exceeds Life, after which Destroy restores the
        // multiplier.
        if (m_fElapsed > m_fLife )
        {
            Destroy();
        }
    }
}
