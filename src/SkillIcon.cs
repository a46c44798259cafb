/*
 * Drives a power skill's button icon. Initlize loads the icon texture from Resources, named after
 * the skill's PowerSkillID, and shows the object. Update passes the skill's cooldown ratio to the
 * material's _Ratio each frame. A press starts the skill, first advancing the skill tutorial when
 * its step matches. OnDisable drops the skill, so Update does nothing until Initlize is called
 * again.
 */
using UnityEngine;

public class SkillIcon : MonoBehaviour
{
    private PowerSkill m_kSkill;
    private GameObject m_kIcon;

    private void Awake()
    {
        return;
    }

    private void Update()
    {
        if (m_kSkill != null)
        {
            float fRatio = m_kSkill.GetCoolRatio();
            m_kIcon.renderer.material.SetFloat("_Ratio", fRatio);
        }
    }

    public void Initlize(PowerSkill kSkill)
    {
        if ( kSkill == null ) return;
        
        m_kSkill = kSkill;

        string strName = "power_" + m_kSkill.Owner.m_ePSkillID.ToString();
        Texture kTex = Resources.Load("powerskill/" + strName ) as Texture;
        m_kIcon = transform.Find("icon").gameObject;
        m_kIcon.renderer.material.SetTexture("_MainTex", kTex);

        gameObject.SetActive(true);
    }

    void OnDisable()
    {
        m_kSkill = null;
    }

    // -- Button Event -- //
    public void OnPress(bool bPressed)
    {
        if (!bPressed) return;

        //25-1. 스킬 아이콘을 누를 경우 튜토리얼 다음으로 넘어가는 것 처리 (하드코딩)
        if( SceneChangeManager.instance.battleUI.CameraEvent.m_kPSkillTutorial != null && PlayerData.instance != null && PlayerData.instance.tutorial_doneIdx [109] == 1 ) 
            SceneChangeManager.instance.battleUI.CameraEvent.m_kPSkillTutorial.OnNext();
            
        m_kSkill.SkillStart(transform);
    }
}
