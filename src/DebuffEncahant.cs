/*
 * Damage-over-time debuff with the DI_POISON id. It subtracts Amount straight from the owner's
 * hitPoints each time its tick timer reaches one second, and destroys itself once elapsed time
 * reaches Life. The owner's DebuffUpdate_Delegate drives it once Activate has registered it.
 * Owner, Life and Amount need to be set before it runs, and Destroy unregisters it, removes its
 * icon and destroys its GameObject.
 */
using UnityEngine;

public class DebuffEncahant : DebuffBase
{
    private	EDamageType	m_eDamageType = EDamageType.DT_DOT;
    float				m_fLife;
    public float Life {
        set { m_fLife = value;}
    }
    
    float				m_fAmount;
    public float Amount {
        set { m_fAmount = value;}
    }
    
    Vector3				m_vEffectPos = Vector3.zero;	
    GameObject			m_kEffectObj;
    GameObject			m_Effect;
    
    bool				m_bActive = false;
    float				m_fElapsed = 0f;
    float				m_fTick = 0f;

    public DebuffEncahant()
    {
        debuffID = EDebuffID.DI_POISON;
    }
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
        Add_DeBuffIcon();
        
        m_fTick = 0f;
        m_bActive = true;
    }
    public override void DeActivate()
    {
        UnAssignEvents();

        // Deactivating always resets the owner's power-skill debuff marker to None.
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
        m_fTick += fTime;

        // The tick timer is reset to zero rather than reduced by one second, so any overshoot is
        // lost. For example, with 0.3-second frames the timer reads 0.3, 0.6, 0.9, 1.2, and damage
        // lands every 1.2 seconds.
        if (m_fTick >= 1f)	
        { 
            // Damage goes straight to hitPoints, not through TakeDamage, so no caster or damage
            // type is applied.
            debuffOwner.hitPoints -= m_fAmount;
            m_fTick = 0f;
        }
        
        // Uses >=, so a Life of 0 ends the debuff on its first active update.
        if (m_fElapsed >= m_fLife )	
        {
            Destroy();
        }
    }
}
