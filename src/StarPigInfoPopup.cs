/*
 * A single popup with two layouts: pig info, which shows the pig's star count, or a star-fall
 * notice. Init shows the popup through PopupBase, caches its child objects once and plays an
 * unlock sound. It then fills the count label and switches the frames and description text. Escape
 * or back, routed through IpanelDepthManager, closes it the same way the cancel button does.
 */
using UnityEngine;

public class StarPigInfoPopup : PopupBase, IpanelDepthManager {
    
    private Transform m_trStarPigInfoPopup;
    private GameObject m_goTopFrameForPigInfo;
    private GameObject m_goMidFrameForPigInfo;
    private GameObject m_goMidFrameForStarFall;

    private UILabel m_LabelStarValue;
    private UILabel m_LabelMidDesc;

    private AudioClip m_keyGain_Sound;    

    void IpanelDepthManager.CloseOrBack_SendMessage() //esc 키 체크 메세지 
    {
        Onclick_Cancel();
    }

    GameObject IpanelDepthManager.GetGameobject() {
        return this.gameObject;
    }

    public void Init(bool _isStarPig, bool _isStarPigFinish, int _value = 0) {
    	ActiveTrue();
        InitUI();

        m_keyGain_Sound     = Resources.Load("Sounds/misc/guardian_unlocked") as AudioClip;
        // The sound is skipped when no SoundManager instance exists.
        if(SoundManager.instance != null) {
            SoundManager.instance.PlaySEAudioProcess(m_keyGain_Sound, false);
        }
        
        // A finished pig always shows 100, whatever _value holds.
        if(_isStarPigFinish) {
            this.m_LabelStarValue.text = "X " + 100.ToString();
        } else {
            this.m_LabelStarValue.text = "X " + _value.ToString();
        }

        SwitchPigInfoOrStarFall(_isStarPig, _isStarPigFinish);
    }

    public override void InitUI() {
        if(m_trStarPigInfoPopup == null) {
            m_trStarPigInfoPopup            = this.transform;
            m_goTopFrameForPigInfo          = m_trStarPigInfoPopup.FindChild("TopFrameForPigInfo").gameObject;
            m_goMidFrameForPigInfo          = m_trStarPigInfoPopup.FindChild("MidFrameForPigInfo").gameObject;
            m_goMidFrameForStarFall         = m_trStarPigInfoPopup.FindChild("MidFrameForStarFall").gameObject;
            // The count label sits inside the pig-info frame, so it is hidden in the star-fall
            // layout, while the description label is a direct child and stays visible.
            m_LabelStarValue                = m_goMidFrameForPigInfo.transform.FindChild("Label_starValue").GetComponent<UILabel>();
            m_LabelMidDesc                  = m_trStarPigInfoPopup.FindChild("Label_starValueDesc").GetComponent<UILabel>();            
        }
    }
    
    private void SwitchPigInfoOrStarFall(bool _isPigInfo, bool _isStarPigFinish) {
        // Each layout enables one set of frames and disables the other, so this method never
        // leaves both shown.
        if(_isPigInfo) {
            m_goTopFrameForPigInfo.gameObject.SetActive(true);
            m_goMidFrameForPigInfo.gameObject.SetActive(true);
            m_goMidFrameForStarFall.gameObject.SetActive(false);            
            if(_isStarPigFinish) {
                m_LabelMidDesc.text         = Localization.instance.Get("StarPigGetStarFinishDesc");
            } else {
                m_LabelMidDesc.text         = Localization.instance.Get("StarPigGetStarDesc");
            }
        } else {
            m_goTopFrameForPigInfo.gameObject.SetActive(false);
            m_goMidFrameForPigInfo.gameObject.SetActive(false);
            m_goMidFrameForStarFall.gameObject.SetActive(true);
            m_LabelMidDesc.text             = Localization.instance.Get("StarPigStarFall");
        }
    }
    
    public override void ActiveTrue()
    {
        base.ActiveTrue();
    }

    public override void ActiveFalse()
    {
        base.ActiveFalse();
    }

    public override void Onclick_Cancel()
    {
        ActiveFalse();
    }
}
