/*
 * Shows a PvP event notice with the remaining time in whole minutes, so 150 seconds gives 2.
 * Update counts the delta down and hides the window once it drops below zero.
 */
using UnityEngine;


public class PvPEventTimer : MonoBehaviour
{
    // 외부 정의 .
    public UiShowHideManager _pvpEventTimer_showhideMan;               // 보여주기 숨기기 오브젝트
    public UILabel desc;

    // 내부 정의
    public float _pvpEventTimer_delay_delta;
    public float _pvpEventTimer_delay = 3.0f;

    public void Update()
    {
        // 시간을 카운팅 해준다고 보면 된다.
        if (_pvpEventTimer_delay_delta > 0.0f)
        {
            _pvpEventTimer_delay_delta -= Time.deltaTime;

            if (_pvpEventTimer_delay_delta < 0.0f)
            {
                _pvpEventTimer_delay_delta = 0.0f;
                Hide_PvPEventTimer();
            }
        }
    }

    public void Set(float seconds)// 초단위
    {
        desc.text = string.Format(Localization.instance.Get("desc_pvpeventtimer"), (int)(seconds / 60), Localization.instance.Get("Minute"));
        Show_PvPEventTimer(); // 보여주기.
    }

    public void Show_PvPEventTimer()
    {
        this._pvpEventTimer_showhideMan.ShowWindow();

        // Each Show restarts the full _pvpEventTimer_delay countdown.
        _pvpEventTimer_delay_delta = _pvpEventTimer_delay;  //  타이머당겨줘야함
    }

    public void Hide_PvPEventTimer()
    {
        this._pvpEventTimer_showhideMan.HideWindow();    
    }
}
