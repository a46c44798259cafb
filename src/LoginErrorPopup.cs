/*
 * Shows a login error with a localized title and text, then acts on confirm according to its
 * state. AppLink opens a store page and quits, but only under one billing setting. CloseApk quits
 * the application. Init must run first, since it activates the object, finds the labels and sets
 * the state.
 */
using UnityEngine;

public class LoginErrorPopup : MonoBehaviour {

    public enum State
    {
        None,
        AppLink,
        CloseApk
    }

    private Transform m_trLoginErrorPopup;

    private UILabel m_LabelTitle;
    private UILabel m_LabelText;

    public State m_State;

    public void Init(string _title, string _text, State _state)
    {
        ActiveGameObject(true);
        InitUI();

        m_State = _state;
        m_LabelTitle.text = Localization.instance.Get(_title);
        m_LabelText.text = Localization.instance.Get(_text);
    }

    private void InitUI()
    {
        // Labels are looked up once; later Init calls reuse them.
        if (m_trLoginErrorPopup == null)
        {
            m_trLoginErrorPopup = this.transform;

            m_LabelTitle = m_trLoginErrorPopup.FindChild("Label_Title").GetComponent<UILabel>();
            m_LabelText = m_trLoginErrorPopup.FindChild("Label_Text").GetComponent<UILabel>();
        }
    }

    private void ActiveGameObject(bool _b)
    {
        this.gameObject.SetActive(_b);
    }

    public void OnClick_Confirm()
    {
        if (m_State == State.AppLink)
        {
            if (StoreManager.instance.billingSetting == BillingSetting.Google)
            {
                Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.minidom");
                Application.Quit();
            }
        }
        else if (m_State == State.CloseApk)
        {
            Application.Quit();
        }

        // The popup hides in every state; for AppLink under another billing setting, hiding is the
        // only effect.
        ActiveGameObject(false);
    }
}
