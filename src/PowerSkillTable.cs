/*
 * Loads power skill data from a JSON text asset under Resources into two lists, one of skill
 * settings and one of skill book drop settings, and serves entries by index. Initlize must run
 * before GetSkill or GetDrop, because each list stays null until its section ("Skill" or "Drop")
 * is found in the file. Entry keys in both sections are read but not used, so an entry's position
 * in its list is what links it to a skill ID or a stage.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PowerSkillInfo
{
    public enum ActivePos
    {
        Default,
        Center,
        Head
    }
    public float m_fLife = 0;                       // 유지시간
    public float m_fCool = 0;						// 사용후 발동시간

    public ActivePos m_ePos = ActivePos.Default;    // 이펙트 발동 위치
    public string m_strEffectOwner = string.Empty;  // 이펙트 이름(사용자)
    public string m_strEffectTarget = string.Empty; // 이펙트 이름(적)

    public List<float> m_kAmount;                   // 파워별 증가량
}

public class DropPowerSkill
{
    public float m_fChance = 0;                 // 스킬북 등장 확률
    public float m_fMain = 0;                   // 3종류시 첫번째 스킬북 확률

    public List<PowerSkillID> m_kKind;          // 스킬북에 들어있는 스킬들
}

//-----------------------------------------------------------------------
// PowerSkillTable ( 파워스킬 관리 Table )
//-----------------------------------------------------------------------
public class PowerSkillTable
{
    private Dictionary<string, object> m_kTable;
    private List<PowerSkillInfo> m_kSkill;
    private List<DropPowerSkill> m_kDrop;

    public PowerSkillTable()
    {
    }

    public void Initlize()
    {
        TextAsset data = (TextAsset)Resources.Load("powerskill/PowerSkill", typeof(TextAsset));
        m_kTable = MiniJSON.Json.Deserialize(data.text) as Dictionary<string, object>;
        // Text that does not deserialize to a JSON object ends the method here, with both lists
        // left null.
        if (m_kTable == null)
        {
            Debug.LogError("Not Found : PowerSkill.json");
            return;
        }

        object obj = null;
        if (m_kTable.TryGetValue("Skill", out obj))
        {
            m_kSkill = new List<PowerSkillInfo>();
            foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)obj)
            {
                string key = pair.Key;
                Dictionary<string, object> temp = (Dictionary<string, object>)pair.Value;

                PowerSkillInfo pSkillInfo = new PowerSkillInfo();

                object obj2 = null;
                if (temp.TryGetValue("LifeTime", out obj2))
                {
                    pSkillInfo.m_fLife = (float)Convert.ToDouble(obj2);  // stats (해당 스킬의 효과를 몇 초간 지속받을 것인가.)
                }

                if (temp.TryGetValue("CoolTime", out obj2))
                {
                    pSkillInfo.m_fCool = (float)Convert.ToDouble(obj2);  // coolTime (스킬 발동 이후 재발동까지 걸리는 시간.)
                }

                if (temp.TryGetValue("EffectPos", out obj2))
                {
                    // The number is cast straight to the enum, so 0, 1 and 2 select Default,
                    // Center and Head.
                    pSkillInfo.m_ePos = (PowerSkillInfo.ActivePos)Convert.ToInt16(obj2);
                }

                if (temp.TryGetValue("EffectOwner", out obj2))
                {
                    pSkillInfo.m_strEffectOwner = (string)obj2;
                }

                if (temp.TryGetValue("EffectTarget", out obj2))
                {
                    pSkillInfo.m_strEffectTarget = (string)obj2;
                }

                // Amount can be a JSON array holding one value per power, or a single number that
                // becomes a one-element list. If the key is absent, the list stays null.
                if (temp.TryGetValue("Amount", out obj2))
                {
                    pSkillInfo.m_kAmount = new List<float>();
                    if (obj2 is List<object>)
                    {
                        foreach (object val in (List<object>)obj2)
                        {
                            pSkillInfo.m_kAmount.Add((float)Convert.ToDouble(val));
                        }
                    }
                    else
                    {
                        // 단일수치로만 들어있다면
                        pSkillInfo.m_kAmount.Add((float)Convert.ToDouble(obj2));
                    }
                }
                m_kSkill.Add(pSkillInfo);
            }
        }

        if (m_kTable.TryGetValue("Drop", out obj))
        {
            m_kDrop = new List<DropPowerSkill>();
            foreach (KeyValuePair<string, object> pair in (Dictionary<string, object>)obj)
            {
                string key = pair.Key;
                Dictionary<string, object> temp = (Dictionary<string, object>)pair.Value;

                DropPowerSkill pDrop = new DropPowerSkill();
                object obj2 = null;

                if (temp.TryGetValue("Chance", out obj2))
                {
                    // Percent values in the file become fractions here, so a Chance of 25 is
                    // stored as 0.25. Main is converted the same way.
                    pDrop.m_fChance = (float)Convert.ToDouble(obj2) * 0.01f;
                }

                if (temp.TryGetValue("Main", out obj2))
                {
                    pDrop.m_fMain = (float)Convert.ToDouble(obj2) * 0.01f;
                }

                if (temp.TryGetValue("Kind", out obj2))
                {
                    pDrop.m_kKind = new List<PowerSkillID>();
                    if (obj2 is List<object>)
                    {
                        foreach (object val in (List<object>)obj2)
                        {
                            // Each name must match a PowerSkillID member exactly, since Enum.Parse
                            // throws on any other string.
                            PowerSkillID eID = (PowerSkillID)Enum.Parse(typeof(PowerSkillID), (string)val);
                            pDrop.m_kKind.Add(eID);
                        }
                    }
                    else
                    {
                        // A Kind value that is not an array yields a list holding only
                        // PowerSkillID.None.
                        pDrop.m_kKind.Add(PowerSkillID.None);
                    }

                }
                m_kDrop.Add(pDrop);
            }
        }
    }

    /// <summary>
    /// Uses the enum's numeric value as the list index, so skills must appear in the file in the
    /// same order as the PowerSkillID members. Null is returned only when the list is empty.
    /// </summary>
    public PowerSkillInfo GetSkill(PowerSkillID eID)
    {
        if (m_kSkill.Count > 0)
        {
            return m_kSkill[(int)eID];
        }
        return null;
    }

    /// <summary>
    /// iStage indexes the drop list directly, in the order the entries appear in the file.
    /// </summary>
    public DropPowerSkill GetDrop(int iStage)
    {
        if (m_kDrop.Count > 0)
        {
            return m_kDrop[iStage];
        }
        return null;
    }
}
