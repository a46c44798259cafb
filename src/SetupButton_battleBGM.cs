/*
 * Cycles sound through three states: 0 on, 1 all audio paused, 2 background music stopped. Arrow
 * presses start or stop the music and mirror the value into PlayerData, while Rebuild applies the
 * pause and writes the unprefixed "isbgm" pref.
 */
using UnityEngine;

public class SetupButton_battleBGM : SetupButton
{
	public enum AudioControll { ON, OFF, BGM_OFF };
	
	int m_bgnCnt;
	
	public override void Set()
	{
		m_bgnCnt = PlayerPrefs.GetInt("isbgm");
		
		Rebuild();
	}
	
	public override void Rebuild()
	{
		_title.text = Localization.instance.Get("BGM_Setup");
				
		// The listener is unpaused first, so only state 1 ends paused and leaving state 1 restores
		// sound.
		AudioListener.pause = false;
		if(m_bgnCnt == 0)
		{
			_val.text = Localization.instance.Get("On_Setup");
		}
		else if(m_bgnCnt == 1)
		{
			AudioListener.pause = true;
			_val.text = Localization.instance.Get("Off_Setup");
		}
		else if(m_bgnCnt == 2)
		{
			_val.text = Localization.instance.Get("BGMOFF");
		}
		
		PlayerPrefs.SetInt("isbgm", m_bgnCnt);		
	}
	
	public void OnLeft()
	{
		// Wraps below 0 to 2. State 0 restarts the named background clip, state 2 stops it, and
		// state 1 relies on the pause set in Rebuild.
		m_bgnCnt--;
		if(m_bgnCnt < 0)
		{
			m_bgnCnt = 2;	
		}
		
        if (m_bgnCnt == 0)
        {
            SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("wild grass filed"), true, false);
        }
		else if(m_bgnCnt == 2)
		{
			SoundManager.instance.StopBGMAudio();
		}

		PlayerData.instance.bgmCnt = m_bgnCnt;
		Rebuild();
	}
	
	public void OnRight()
	{
		// Wraps above 2 to 0, with the same side effects as OnLeft.
		m_bgnCnt++;
		if(m_bgnCnt > 2)
		{
			m_bgnCnt = 0;	
		}
		
        if (m_bgnCnt == 0)
        {
            SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("wild grass filed"), true, false);
        }
		else if(m_bgnCnt == 2)
		{
			SoundManager.instance.StopBGMAudio();	
		}
		
		PlayerData.instance.bgmCnt = m_bgnCnt;
		Rebuild();
	}
	
	public override void OnSave()
	{
		PlayerData.instance.bgmCnt = m_bgnCnt;
		PlayerPrefs.SetInt(PlayerData.instance.Playername + "isbgm", m_bgnCnt);
	}
	
}
