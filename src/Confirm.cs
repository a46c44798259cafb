/*
 * Fills a confirm window's title and message from localization keys and remembers optional method
 * names to call when the user answers. YES and NO send the stored name, or Confirm_Yes or
 * Confirm_No when none was given, to the _target object through Unity SendMessage. Neither one
 * hides this window. A close or back request through IpanelDepthManager counts as NO.
 */
using UnityEngine;

/// <summary>
/// 확인 창을 보여주거나 혹은 예나 아니오를 선택하는 메세지 보내기.
/// </summary>
public class Confirm : MonoBehaviour, IpanelDepthManager
{
    public UILabel _title = null;
    public UILabel _message = null;

    public Transform _target = null;
    /// <summary>
    /// Set overwrites both names on every call, so a reused window never keeps the previous
    /// caller's handlers.
    /// </summary>
    string functionYesCallback = null;	// 콜백에 의한 처리.
    string functionNoCallback = null;	// 콜백에 의한 처리.

    public Confirm() { }

    void IpanelDepthManager.CloseOrBack_SendMessage() 
    {
        this.NO();
    }

    /// <summary>
    /// 창 세팅.
    /// </summary>
    public void Set(string title, string message, string _functionYes = null, string _functionNo = null) {
        // 타이틀
        if (_title != null) {
            // A null or empty key clears the label instead of looking up a blank key.
            if (!string.IsNullOrEmpty(title)) _title.text = Localization.instance.Get(title);
            else _title.text = string.Empty;
        }

        // 본문
        if (_message != null) {
            if (!string.IsNullOrEmpty(message)) _message.text = Localization.instance.Get(message);
            else _message.text = string.Empty;
        }

        // Empty strings are stored as null, so YES and NO fall back to the default message name.
        if (string.IsNullOrEmpty(_functionYes))
            functionYesCallback = null;
        else functionYesCallback = _functionYes;

        if (string.IsNullOrEmpty(_functionNo)) functionNoCallback = null;
        else functionNoCallback = _functionNo;
    }



    /// <summary>
    /// 확인.
    /// </summary>
    public void YES() {
        if (!string.IsNullOrEmpty(functionYesCallback))
            _target.SendMessage(functionYesCallback);
        else
            _target.SendMessage("Confirm_Yes");
    }

    /// <summary>
    /// 취소.
    /// </summary>
    public void NO() {
        if (!string.IsNullOrEmpty(functionNoCallback))
            _target.SendMessage(functionNoCallback);
        else
            _target.SendMessage("Confirm_No");
    }

    public GameObject GetGameobject() { return this.gameObject; }
}
