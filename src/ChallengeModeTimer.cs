/*
 * Counts down to an end time held as DateTime ticks and saves that end time in PlayerPrefs under
 * the player's name, so a later SetTime call with no new time can resume it. SetTime starts
 * UpdateChallengeModeTimer repeating once a second; each call moves a local copy of server time
 * forward one second instead of reading the clock again. When that time passes the end, the timer
 * deletes the key and stops. SetTime needs the label that InitUI finds, which is why Awake calls
 * InitUI first.
 */
using System;
using UnityEngine;

public class ChallengeModeTimer : Singleton<ChallengeModeTimer> {
    UILabel Label_Time;
    long m_DeltaTime = 0;
    bool m_bTimeFlag = false;
    /// <summary>
    /// End moment in DateTime ticks, compared directly against m_currentServerTime.Ticks.
    /// </summary>
    long m_SaveTime = 0;
    DateTime m_currentServerTime;

    public void Awake()
    {
        InitUI();
        SetTime(DateTime.MinValue);
    }

    private void InitUI()
    {
        if (Label_Time == null)
        {
            Label_Time = transform.FindChild("time_val").GetComponent<UILabel>();
        }
    }

    public void SetTime(DateTime _dt, long _newTime = 0 )
    {
        Label_Time.gameObject.SetActiveRecursively(false);
        m_SaveTime = 0;

        if (_newTime > 0)
        {
            m_SaveTime = _newTime;
            PlayerPrefs.SetString(PlayerData.instance.Playername + "SETCHALLENGEMODE_SAVETIME", _newTime.ToString());
            m_currentServerTime = _dt;

            m_bTimeFlag = true;

            Label_Time.gameObject.SetActiveRecursively(true);
            // Cancelling first keeps a repeated call from running two repeaters that would advance
            // the clock twice per second.
            if (IsInvoking("UpdateChallengeModeTimer"))
            {
                CancelInvoke("UpdateChallengeModeTimer");
            }
            InvokeRepeating("UpdateChallengeModeTimer", 0.1f, 1);

        }
        else if (PlayerPrefs.HasKey(PlayerData.instance.Playername + "SETCHALLENGEMODE_SAVETIME"))
        {
            m_bTimeFlag = true;
            Label_Time.gameObject.SetActiveRecursively(true);
            long _savetime = long.Parse(PlayerPrefs.GetString(PlayerData.instance.Playername + "SETCHALLENGEMODE_SAVETIME"));
            
            m_SaveTime = _savetime;
            m_currentServerTime = CommonUtil.GetServerCurrentTime();
            InvokeRepeating("UpdateChallengeModeTimer", 0.1f, 1);

            // A saved end that has already passed shows zero, drops the key and stops the repeater
            // started just above.
            if (m_currentServerTime.Ticks > m_SaveTime)
            {
                m_bTimeFlag = false;
                Label_Time.text = GetFormatSecond(0);

                PlayerPrefs.DeleteKey(PlayerData.instance.Playername + "SETCHALLENGEMODE_SAVETIME");
                CancelInvoke("UpdateChallengeModeTimer");
            }
        }        
    }

    void UpdateChallengeModeTimer()
    {
        if (m_bTimeFlag == false) return;
        
        m_currentServerTime = m_currentServerTime.AddSeconds(1);
        // Ticks are 100 ns, so 90 seconds left is 900,000,000 ticks and shows 00:01:30.
        long deltatime = m_SaveTime - m_currentServerTime.Ticks;
        Label_Time.text = GetFormatSecond(deltatime);

        if (m_currentServerTime.Ticks > m_SaveTime)
        {
            m_bTimeFlag = false;
            Label_Time.text = GetFormatSecond(0);

            PlayerPrefs.DeleteKey(PlayerData.instance.Playername + "SETCHALLENGEMODE_SAVETIME");
            CancelInvoke("UpdateChallengeModeTimer");
        }

    }


    string GetFormatSecond(long _tickTime)
    {
        TimeSpan dateSpan = new TimeSpan(_tickTime);
        if (_tickTime <= 0) return string.Format("00:00:00");
        
        // Days are not shown, so 25 hours left displays as 01:00:00.
        return string.Format("{0:D2}:{1:D2}:{2:D2}", dateSpan.Hours, dateSpan.Minutes, dateSpan.Seconds);
    }
}
