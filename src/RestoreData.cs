/*
 * Keeps a per-stage restore countdown that starts at 600 and shrinks through SetRestoreTime or
 * SumRemainTime, with GetRemainTime reading it back; SetRestoreTime also writes the stage's HP
 * into PlayerData.
 */
using System;

using UnityEngine;

[Serializable]
public class RestoreData
{
    public float Seconds = 0;
    public float Deltaseconds = 0;

    private float m_fRemainTime;
    public StageID stageID = StageID.Start;


    public RestoreData(StageID _stageID, float _restore_seconds)
    {
        stageID = _stageID;
        Seconds = _restore_seconds;
        m_fRemainTime = 600f;
    }

    public void SetRestoreTime(long lTime)
    {
        string sTime = lTime.ToString();
        float fBetween = (float)CommonUtil.GetSeverTime(lTime);

        // Each call subtracts again, so repeated calls lower the countdown cumulatively until it
        // clamps at zero.
        m_fRemainTime -= fBetween;

		if(m_fRemainTime > 0f)
		{
			Debug.LogWarning("Restore Time : " + fBetween.ToString());			

			// HP becomes elapsed value over 60, e.g. fBetween 150 gives HP 2.5 and Deltaseconds
			// 30.
			PlayerData.instance.StageCurrentHP[(int)stageID] = (fBetween / 60.0f);
			Deltaseconds = (fBetween % 60f);


			Debug.LogWarning("Total Time : " + m_fRemainTime.ToString());
		}
		else
		{
			m_fRemainTime = 0f;
			// The full 600-second restore has elapsed, so stage HP is set to its full value in minutes.
			PlayerData.instance.StageCurrentHP[(int)stageID] = (600f / 60.0f);
			Deltaseconds = 0f;
		}
    }

    public void SumRemainTime(float fTime)
    {
        m_fRemainTime -= fTime;
    }

    public float GetRemainTime()
    {
        return m_fRemainTime;
    }
}
