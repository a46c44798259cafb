/*
 * Silence debuff with the DI_SILENCE id. Activate calls Silence on the owner and attaches a mute
 * effect prefab loaded from Resources at the owner's head height. DeActivate calls UnSilence,
 * removes the icon and destroys that effect. The owner's DebuffUpdate_Delegate drives the
 * countdown, which ends through Destroy once elapsed time exceeds Life.
 */
using UnityEngine;

public class DebuffSilence : DebuffBase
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

    public DebuffSilence()
    {
        debuffID = EDebuffID.DI_SILENCE;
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

        debuffOwner.Silence();
        Add_DeBuffIcon();
        
        string str_effect = "Prefabs/Effects/mages/silencer/silence mute";
        // NGUITools.AddChild creates the instance as a child of the owner's GameObject. The path
        // is resolved relative to a Resources folder.
        m_Effect = NGUITools.AddChild(debuffOwner.gameObject, Resources.Load(str_effect) as GameObject);
        // The position is local to the owner, so the effect sits unitHeight above the owner's
        // origin and moves with it.
        m_Effect.transform.localPosition = new Vector3(0, debuffOwner.unitHeight, 0);      

        m_bActive = true;
    }
    public override void DeActivate()
    {
        UnAssignEvents();

        // UnSilence here pairs with the Silence call in Activate.
        debuffOwner.UnSilence();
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
