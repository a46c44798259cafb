/*
 * Shows a banner with the attacker's name that slides across the screen. Init finds the label,
 * places the banner at the left position and tweens it to the centre over 0.25 seconds while a
 * sound plays. Outside tutorial mode, it waits 2 seconds, tweens to the right and then
 * deactivates. OnClickClose hides it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AttackerDefendSlide : MonoBehaviour
{
    
    private Transform m_AttackerDefendSlide;
    private UILabel m_labelAttacker;
    
    /// <summary>
    /// The three stops differ only in x (-100, 0, 100) and share the same y and z, so the banner
    /// moves straight from left to right.
    /// </summary>
    private Vector3 m_v3LeftPos      = new Vector3(-100, 0, -210);
    private Vector3 m_v3CenterPos    = new Vector3(0, 0, -210);
    private Vector3 m_v3RightPos     = new Vector3(100, 0, -210);

    public void Init(string _attackerName)
    {
        InitUI();

        gameObject.SetActive(true);
        gameObject.transform.localPosition = m_v3LeftPos;
        ShowMenu();
        m_labelAttacker.text = _attackerName + " " + Localization.instance.Get("AttackerDefendSlide_Attacker_Label");
    }

    void ShowMenu()
    {
        TweenPosition.Begin(gameObject, 0.25f, m_v3CenterPos);
        SoundManager.instance.PlaySEAudioProcess(Resources.Load("Sounds/misc/guardian_skill") as AudioClip, false);
        // In tutorial mode no timer starts, so the banner stays at the centre until OnClickClose
        // deactivates it.
        if(!PlayerData.instance.tutorialmode)
            StartCoroutine(HideTime());
    }

    IEnumerator HideTime()
    {
        yield return new WaitForSeconds(2f);

        HideMenu();
    }

    void HideMenu()
    {
        TweenPosition.Begin(gameObject, 0.25f, m_v3RightPos).onFinished = delegate(UITweener tween)
        {
            gameObject.SetActive(false);
        };
    }

    public void OnClickClose()
    {
        gameObject.SetActive(false);
    }

    private void InitUI()
    {
        // The label lookup runs only on the first Init. Later Init calls reuse the cached UILabel.
        if(m_AttackerDefendSlide == null)
        {
            m_AttackerDefendSlide = transform;


            m_labelAttacker                   = m_AttackerDefendSlide.FindChild("Label_attacker").GetComponent<UILabel>();
        }
    }
}
