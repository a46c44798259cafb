/*
 * Slows the owner by a fraction of its current moveSpeed for Life seconds. Activate records the
 * absolute reduction in slowAmount, and DeActivate adds back exactly that value. No constructor
 * sets debuffID, so it keeps the enum's default value, and the icon id is derived from that
 * default. Updates come through the owner's DebuffUpdate_Delegate, and Destroy undoes the slow,
 * removes the icon and destroys the GameObject.
 */
using UnityEngine;

public class DebuffFrost : DebuffBase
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
    float				slowAmount;
    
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

        // The reduction is proportional. For example, a moveSpeed of 5 with an Amount of 0.2 gives
        // a slowAmount of 1 and a speed of 4. Any other change to moveSpeed while the debuff is
        // active stays in place after the 1 is added back.
        slowAmount = debuffOwner.moveSpeed * m_fAmount;
        debuffOwner.moveSpeed -= slowAmount;
        
        Add_DeBuffIcon();

        m_bActive = true;
    }
    public override void DeActivate()
    {
        UnAssignEvents();

        debuffOwner.moveSpeed += slowAmount;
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
        // The check is strict, so the debuff ends only once elapsed time exceeds Life.
        if (m_fElapsed > m_fLife )
        {
            Destroy();
        }
    }
}
