/*
 * Shows a timed banner announcing an activated guardian skill. Set stores the team, guardian and
 * level, starts a six-second countdown, fills the icon, stars and localized texts through Rebuild,
 * and then calls Show. Show plays the activation sound, spawns the effect prefab under
 * m_kEffectPos and reveals the icon. Update counts down each frame and calls Done when time runs
 * out, which hides the icon and destroys the spawned effects. Once the battle is in end-of-combat,
 * Update hides the banner at once instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuardianActiveUIManager : MonoBehaviour
{
	public AudioClip	skillActiveSound;
	public BattleMain battleMain ;
	public GuardianManager team1GuardianMan;
	public GuardianManager team2GuardianMan;
	/// <summary>
	/// Seconds of display left. At zero Update does nothing until Set refills it from ShowTime.
	/// </summary>
	private float Delta_ShowTime = 0.0f;
	private float ShowTime = 6.0f;
	
	private ETeamType Team;
	private GuardianID GuardianID;
	private int GuardianLev;
	
	public UILabel desc;
	public UILabel _Name;
	public UISprite icon;
	
	public List<UISprite> GuardianStarIconList;
	public GameObject iconObj;
	
	public GameObject m_kEffectPos;
	public string m_strPrefab = string.Empty;
	
	Vector3 iconObj_PrevPos = Vector3.zero;
	Vector3 descObj_PrevPos = Vector3.zero;
	
	public void Start()
	{
	}
	
	public void Set(ETeamType _TeamType, GuardianID _GuardianID, int _GuardianLev)
	{
		Team =  _TeamType;
		GuardianID = _GuardianID;
		GuardianLev = _GuardianLev;
		// Restarts the countdown, so calling Set again while the banner is up gives it a fresh six
		// seconds.
		Delta_ShowTime = ShowTime;
		
		Rebuild();		
		Show();
	}
	
	public void Rebuild()
	{
		desc.alpha = 1.0f;
		icon.alpha = 1.0f;
		
		//icon
		icon.spriteName = "guardian_illust_" + GuardianID.ToString();
		
		//star
		Set_GuardianStarIcon();
		
		// Guardians not matched below keep this empty, so their description placeholder gets an
		// empty value.
		string ValueStr = string.Empty;
		
		if(GuardianID == GuardianID.misswhite || GuardianID == GuardianID.chione ||
		   GuardianID == GuardianID.odin || GuardianID == GuardianID.tiamat ||
		   GuardianID == GuardianID.zephyr || GuardianID == GuardianID.minerva ||
		   GuardianID == GuardianID.fortuna || GuardianID == GuardianID.valkyrie ||
		   GuardianID == GuardianID.mimicker)
		{
		  // The skill value is a fraction shown as a truncated percentage, e.g. 0.256 × 100 =
		  // 25.6, shown as "25%".
		  float invert = GuardianUI.Get_GuardianSkillValue(GuardianID,GuardianLev);
		  float percent = invert * 100;
		  int Percent = (int)(percent);
		  ValueStr = Percent.ToString() + "%";
		}
		else if(GuardianID == GuardianID.parvati)
		{
		  float ValueFloat = GuardianUI.Get_GuardianSkillValue(GuardianID,GuardianLev);
			// Parvati's value is shown as a plain whole number, truncated, e.g. 2.9 shows "2".
			ValueStr = ((int)(ValueFloat)).ToString();
		}
		else if(GuardianID == GuardianID.phanes)
		{
		  float ValueFloat = GuardianUI.Get_GuardianSkillValue(GuardianID,GuardianLev);
      float percent = ValueFloat * 100;
      int Percent = (int)(percent);
			// e.g. 0.05 becomes "5%/" followed by the localized per-second word.
			ValueStr = Percent.ToString() + "%/" + Localization.instance.Get("Second");
		}
		
		// The localized description is a format string whose {0} receives ValueStr.
		desc.text = string.Format(Localization.instance.Get(GuardianID.ToString() + "_Guardian_Skill_Desc"), ValueStr);
		_Name.alpha = 1.0f;
		_Name.text = Localization.instance.Get(GuardianID.ToString() + "_Guardian_Skill");
	}
	
	public void Set_GuardianStarIcon()
	{
	  // Stars come from the player's saved experience for this guardian, not from the level given
	  // to Set; the local GuardianLev hides the field here. At level 3 with five icons, the first
	  // three show.
	  float guardian_Exp = PlayerData.instance.Guardian_exp[((int)GuardianID)];
	  int GuardianLev = GuardianUI.CalcLevel((int)guardian_Exp);
		
		for(int i = 0; i < GuardianStarIconList.Count; ++i)
		{
		  if(i < GuardianLev)
			  GuardianStarIconList[i].gameObject.SetActiveRecursively(true);
		  else
			  GuardianStarIconList[i].gameObject.SetActiveRecursively(false);
		}
	}
	
	public void HideImmediate()
	{
		iconObj.SetActive(false);
		
		Transform child = m_kEffectPos.GetComponent<Transform>();
		// Removes every effect instance Show spawned under the anchor.
		foreach(Transform ChildTransform in child)
		{
			DestroyImmediate(ChildTransform.gameObject);
		}
		m_strPrefab = string.Empty;
	}
	
	public void Show()
	{
		if(SoundManager.instance != null)
			SoundManager.instance.PlaySEAudioProcess(skillActiveSound, false);	
		
		NGUITools.AddChild(m_kEffectPos, Resources.Load(m_strPrefab) as GameObject);
		
		iconObj.SetActive(true);
	}
	
	public void Update()
	{
		// The countdown only runs before end-of-combat; after that HideImmediate runs on every
		// frame.
		if(battleMain.BATTLESTATE != EBattleState.BS_ENDCOMBAT)
		{
			if(Delta_ShowTime > 0.0f)
			{
				Delta_ShowTime -= Time.deltaTime;
				
				if(Delta_ShowTime <= 0.0f)
				{
					// Clamping to zero stops the countdown, so Done fires once per Set.
					Delta_ShowTime = 0.0f;
					
					Done();
				}
			}
		}
		else 
		{
			HideImmediate();
		}
	}
	
	public void Done()
	{
		HideImmediate();
	}
}
