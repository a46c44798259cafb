/*
 * Drives one team's guardian skill during a battle. Set reads the skill type and picks a trigger
 * threshold, millstone: 7 seconds for three cooldown guardians, or 30% of a team's summed max HP
 * for the damage types. OnUpdate, given a frame delta, adds elapsed time to delta_millstone for
 * cooldown skills; for the damage types nothing in this class raises it except Add_MillstoneValue.
 * At the threshold, team 1 gets a clickable icon through Active_Wait, while team 2 fires
 * UseGuardian directly. An offer left unused for three seconds is cancelled. UseGuardian applies
 * buffs through GuardianActiveManager and shows the team's banner, and parvati and mimicker also
 * act on the opposing manager reached through battlemain.battleUI.
 */
using UnityEngine;

public class GuardianManager : MonoBehaviour
{
	public UILabel		timer_label;
	public AudioClip 	skillWaitSound;

	public BattleMain battlemain;
	public GuardianActiveManager _guardianActiveMan;
	public GuardianActiveUIManager _guardian_1_UIActiveMan;
	public GuardianActiveUIManager _guardian_2_UIActiveMan;
	
	public GuardianID	guardian_ID = 0;
	public int		 	guardian_Lev;
	public GuardianType	guardian_activeType;
	
	public ETeamType team;
	
	public BoxCollider 	icon_collider;
	public UISprite 	icon_background;
	public UISprite 	guardian_icon;
	
	public GameObject 	Focus_Obj;
	
	/// <summary>
	/// Threshold delta_millstone must reach to trigger: seconds for CoolDown, hit points for the
	/// damage types. Set assigns it only for the three cooldown guardians and the damage types;
	/// otherwise it keeps its earlier value.
	/// </summary>
	public float millstone = 0.0f;
	public float delta_millstone = 0.0f;
	
	/// <summary>
	/// Length of the damage-type window: every 5 seconds OnUpdate zeroes progress, so the damage
	/// must add up to the threshold within one window.
	/// </summary>
	private float tick_millstone = 5.0f;
	public float delta_tick_millstone = 0.0f;
	
	/// <summary>
	/// Seconds a triggered skill stays offered before CancelGuardian withdraws it.
	/// </summary>
	private float tick_cancel = 3.0f;
	public float delta_tick_cancel = 0.0f;
	
	/// <summary>
	/// For the damage types this stops a second trigger within the same window; the window reset
	/// clears it.
	/// </summary>
	public bool bUsed = false;
	public IngameTutorial ingameTutorial;

	public GameObject m_kAction;
	private GameObject m_kEffect = null;
	
	public void Set(GuardianID guardianID, int Lev, ETeamType teamType)
	{
		// Clears any pending cancel countdown left from an earlier offer.
		delta_tick_cancel = 0.0f;
		if(ingameTutorial != null)
		{
			ingameTutorial.gameObject.SetActiveRecursively(true);
			ingameTutorial.OnOFF();	
		}
		guardian_ID = guardianID;
		guardian_Lev = Lev;
		guardian_activeType = GuardianUI.Get_GuardianSkillType(guardian_ID);
		team = teamType;
		
		bUsed = false;
		
		icon_collider.enabled = false;
		// Idle depth is z = -20; Active_Wait moves the icon to -110 while it waits for a click.
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -20.0f);
		Focus_Obj.SetActiveRecursively(false);
		// Level 0 or a None/Mission skill keeps the icon hidden; OnUpdate also does nothing at
		// level 0 and never triggers these types.
		if(guardian_activeType == GuardianType.None || guardian_activeType == GuardianType.Mission || Lev == 0)
		{
			if(timer_label != null)
				timer_label.alpha = 0.0f;
  		icon_background.alpha = 0.0f;
			guardian_icon.alpha = 0.0f;
		}
		else if(guardian_activeType == GuardianType.Counter)
		{
			if(timer_label != null)
				timer_label.alpha = 0.0f;
  		icon_background.alpha = 0.0f;
			guardian_icon.alpha = 0.0f;
		}
		else if(guardian_activeType == GuardianType.CoolDown)
		{
			if(timer_label != null)
			{
				timer_label.alpha = 1.0f;
  		  timer_label.text = "0";
			}
			icon_background.alpha = 0.0f;
			guardian_icon.alpha = 0.0f;
			
			// Only these three cooldown guardians get a threshold here, each 7 seconds.
			if(guardian_ID == GuardianID.chione)
			{				
				millstone = 7.0f;
			}
			else if(guardian_ID == GuardianID.minerva)
			{
				millstone = 7.0f;
			}
			else if(guardian_ID == GuardianID.fortuna)
			{				
				millstone = 7.0f;
			}
		}
		else if(guardian_activeType == GuardianType.TakeDamage)
		{
			if(timer_label != null)
				timer_label.alpha = 0.0f;
  		icon_background.alpha = 0.0f;
			guardian_icon.alpha = 0.0f;
			
			// TakeDamage uses the own team's total max HP, e.g. units with 1000 and 500 give a
			// threshold of 450.
			if(teamType == ETeamType.TT_TEAM1)
			{
				float MaxHpSum = 0.0f;
				foreach(BaseUnit unit in battlemain.team1Units)
				{
					MaxHpSum += unit.maxHitPoints;
				}
				millstone = MaxHpSum * 0.3f;	
			}
			else if(teamType == ETeamType.TT_TEAM2)
			{
				float MaxHpSum = 0.0f;
				foreach(BaseUnit unit in battlemain.team2Units)
				{
					MaxHpSum += unit.maxHitPoints;
				}	
				millstone = MaxHpSum * 0.3f;	
			}
			// Starts the first 5-second window.
			delta_tick_millstone = tick_millstone;
		}
		else if(guardian_activeType == GuardianType.GiveDamage)
		{
			if(timer_label != null)
				timer_label.alpha = 0.0f;
  		icon_background.alpha = 0.0f;
			guardian_icon.alpha = 0.0f;	

			// GiveDamage measures against the opposing team's total max HP.
			if(teamType == ETeamType.TT_TEAM1)
			{
				float MaxHpSum = 0.0f;
				foreach(BaseUnit unit in battlemain.team2Units)
				{
					MaxHpSum += unit.maxHitPoints;
				}
				millstone = MaxHpSum * 0.3f;	
			}
			else if(teamType == ETeamType.TT_TEAM2)
			{
				float MaxHpSum = 0.0f;
				foreach(BaseUnit unit in battlemain.team1Units)
				{
					MaxHpSum += unit.maxHitPoints;
				}	
				millstone = MaxHpSum * 0.3f;	
			}
			delta_tick_millstone = tick_millstone;
		}
		

	}
	
	public void Add_MillstoneValue(float add_value)
	{
		if(timer_label != null)
		{
			timer_label.alpha = 1.0f;
  		// The label shows the value before this addition, so it lags one call: at 2.9 plus 0.2 it
  		// shows "2" while the value becomes 3.1.
  		timer_label.text = ((int)(delta_millstone)).ToString();
		}
  	
		delta_millstone += add_value;	
	}
	
	public void Reset_MillstoneValue()
	{
		if(timer_label != null)
		{
			timer_label.alpha = 1.0f;
  		timer_label.text = "0";
		}
  	
		delta_millstone = 0;
	}
	
	public void Active_Wait()
	{
		if(battlemain.BATTLESTATE != EBattleState.BS_ENDCOMBAT)
		{
			if(SoundManager.instance != null)
				SoundManager.instance.PlaySEAudioProcess(skillWaitSound, false);	
			
			// While tutorial entry 108 is below 5, the icon shows without a collider, the tutorial
			// step opens and the battle pauses, instead of the normal clickable focus.
			if(ingameTutorial != null && PlayerData.instance != null && PlayerData.instance.tutorial_doneIdx[108] < 5)
			{
				PlayerData.instance.tutorial_doneIdx[108] = 0;
				icon_background.alpha = 1.0f;
				guardian_icon.alpha = 1.0f;
				icon_collider.enabled = false;
				ingameTutorial.OnOn(0);
				battlemain.OnPause();
			}
			else
			{
				Focus_Obj.SetActiveRecursively(true);
				icon_background.alpha = 1.0f;
				guardian_icon.alpha = 1.0f;
				icon_collider.enabled = true;
			}
			// Moves the waiting icon to depth -110.
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -110.0f);
		}
		else
		{
			CancelGuardian();
		}
		
		// Damage types leave bUsed alone, because only UseGuardian sets it and only the window
		// reset clears it.
		if(guardian_activeType != GuardianType.TakeDamage && guardian_activeType != GuardianType.GiveDamage)
		{
			bUsed = false;
		}
		
		// Starts the 3-second offer timeout, which OnUpdate counts down while the threshold is
		// still met.
		delta_tick_cancel = tick_cancel;
	}
	
	public void UseGuardian()
	{
		if(battlemain.BATTLESTATE != EBattleState.BS_ENDCOMBAT)
		{
			// At tutorial step 4 the battle was paused for the guided click, so it resumes here.
			if(ingameTutorial != null && PlayerData.instance != null && PlayerData.instance.tutorial_doneIdx[108] == 4)
			{
				battlemain.OnResume();
			}
			
			if(m_kAction != null)
			{
				m_kEffect = NGUITools.AddChild(m_kAction, Resources.Load("guardian effects/action") as GameObject);
			}
			// Zeroing progress and the cancel timer stops OnUpdate from offering the skill again
			// until the threshold is met anew.
			delta_millstone = 0.0f;
			icon_background.alpha = 0.0f;
			guardian_icon.alpha = 0.0f;
			icon_collider.enabled = false;
			Focus_Obj.SetActiveRecursively(false);
			delta_tick_cancel = 0.0f;
			
			bUsed = true;
			bool mimicBool = false;
			transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -20.0f);
			// Parvati raises the opponent's guardian level by parvati's skill value. Example:
			// opponent level 3, value 2 gives 5. Parvati's own buff is applied at that raised
			// level, and the opponent's stored level stays at 5 and its buff is applied again at
			// 5.
			if(guardian_ID == GuardianID.parvati)	
			{
				if(team == ETeamType.TT_TEAM1)
				{
					int Team2GuardianLev = battlemain.battleUI.team2GuardianMan.guardian_Lev;
					int Team1GuardianLev = (int)GuardianUI.Get_GuardianSkillValue(guardian_ID, guardian_Lev);
		   
					Team2GuardianLev += Team1GuardianLev;
					
					ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, 
						battlemain.battleUI.team1GuardianMan.team, 
						Team2GuardianLev);
					battlemain.battleUI.team2GuardianMan.guardian_Lev += Team1GuardianLev;
					ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, 
						battlemain.battleUI.team2GuardianMan.team, 
						battlemain.battleUI.team2GuardianMan.guardian_Lev);
				}
				else if(team == ETeamType.TT_TEAM2)
				{
					int Team1GuardianLev = battlemain.battleUI.team1GuardianMan.guardian_Lev;
					int Team2GuardianLev = (int)GuardianUI.Get_GuardianSkillValue(guardian_ID, guardian_Lev);
		   
					Team1GuardianLev += Team2GuardianLev;
					
					ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, 
						battlemain.battleUI.team2GuardianMan.team, 
						Team1GuardianLev);
					battlemain.battleUI.team1GuardianMan.guardian_Lev += Team2GuardianLev;
					ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, 
						battlemain.battleUI.team1GuardianMan.team, 
						battlemain.battleUI.team1GuardianMan.guardian_Lev);
				}
			}
			else if(guardian_ID == GuardianID.mimicker)
			{
				guardian_ID = GuardianID.mimicker;
				// The skill value acts as a chance: the opponent's guardian is copied when it is
				// at least a uniform roll in [0,1], e.g. a value of 0.3 copies on a roll of 0.2
				// but not on 0.5.
				float invert = GuardianUI.Get_GuardianSkillValue(guardian_ID, guardian_Lev);
				float Rate;
				Rate = Random.Range(0.0f, 1.0f);
				
				// Both teams' guardians are applied and the mimicker banner is shown whatever the
				// roll.
				ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, battlemain.battleUI.team1GuardianMan.team, 
							battlemain.battleUI.team1GuardianMan.guardian_Lev);
				ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, battlemain.battleUI.team2GuardianMan.team, 
							battlemain.battleUI.team2GuardianMan.guardian_Lev);
				ShowGuardianUI(guardian_ID, this.team, this.guardian_Lev);
				if(invert >= Rate)
				{
					if(team == ETeamType.TT_TEAM1)
					{
						// On success the opponent's guardian, at the opponent's level, is applied
						// to this mimicker's own team.
						ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, battlemain.battleUI.team1GuardianMan.team, 
							battlemain.battleUI.team2GuardianMan.guardian_Lev);
					}
					else
					{
						ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, battlemain.battleUI.team2GuardianMan.team, 
							battlemain.battleUI.team1GuardianMan.guardian_Lev);
					}
					mimicBool = true;
				}
			}
			else if(team == ETeamType.TT_TEAM1)	
			{
				// When the opponent holds parvati or a levelled mimicker, the opponent's
				// UseGuardian runs instead; those branches apply both teams' buffs themselves, so
				// this team's buff is not applied here as well.
				if(battlemain.battleUI.team2GuardianMan.guardian_ID == GuardianID.parvati ||
				(battlemain.battleUI.team2GuardianMan.guardian_ID == GuardianID.mimicker && battlemain.battleUI.team2GuardianMan.guardian_Lev > 0))
				{
					battlemain.battleUI.team2GuardianMan.UseGuardian();
				}
				else
				{
					ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, battlemain.battleUI.team1GuardianMan.team, 
							battlemain.battleUI.team1GuardianMan.guardian_Lev);				
				}
			}
			else if(team == ETeamType.TT_TEAM2)	
			{
				if(battlemain.battleUI.team1GuardianMan.guardian_ID == GuardianID.parvati ||
				(battlemain.battleUI.team1GuardianMan.guardian_ID == GuardianID.mimicker && battlemain.battleUI.team1GuardianMan.guardian_Lev > 0))
				{
					battlemain.battleUI.team1GuardianMan.UseGuardian();
				}
				else
				{
					ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, battlemain.battleUI.team2GuardianMan.team, 
							battlemain.battleUI.team2GuardianMan.guardian_Lev);				
				}
			}
			
			// For mimicker, a second banner call for the copied guardian follows the mimicker
			// banner only when the roll succeeded.
			if(guardian_ID == GuardianID.mimicker)
			{
				if(mimicBool)
				{
					if(team == ETeamType.TT_TEAM1)
					{
						ShowGuardianUI(battlemain.battleUI.team2GuardianMan.guardian_ID, 
							battlemain.battleUI.team1GuardianMan.team, battlemain.battleUI.team2GuardianMan.guardian_Lev);				
					}
					else
					{
						ShowGuardianUI(battlemain.battleUI.team1GuardianMan.guardian_ID, 
							battlemain.battleUI.team2GuardianMan.team, battlemain.battleUI.team1GuardianMan.guardian_Lev);						
					}
				}
			}
			else			
			{
				ShowGuardianUI(guardian_ID, this.team, this.guardian_Lev);				
			}
			// Finishing the tutorial click moves entry 108 to step 5 and advances the tutorial.
			if(ingameTutorial != null && PlayerData.instance != null && PlayerData.instance.tutorial_doneIdx[108] == 4)
			{
				PlayerData.instance.tutorial_doneIdx[108] = 5;
				ingameTutorial.OnNext();
				battlemain.OnResume();
			}
		}
		else
		{
			// After combat has ended, using the skill only withdraws the offer.
			CancelGuardian();
		}
	}
	
	public void ShowGuardianUI(GuardianID _guardianID, ETeamType Team, int GuardianLev)
	{
		// Any team value other than the two known ones shows no banner.
		if(Team == ETeamType.TT_TEAM1)
		{
			_guardian_1_UIActiveMan.Set(Team, _guardianID, GuardianLev);
		}
		else if(Team == ETeamType.TT_TEAM2)
		{
			_guardian_2_UIActiveMan.Set(Team, _guardianID, GuardianLev);
		}
	}
	
	public void ApplyGuardian(GuardianID _guardianID, ETeamType Team, int GuardianLev)
	{
		_guardianActiveMan.Apply_GuardianBuff(_guardianID, Team, GuardianLev);		
	}
	
	public void CloseGuardian()
	{
		delta_millstone = 0.0f;
		icon_background.alpha = 0.0f;
		guardian_icon.alpha = 0.0f;
		icon_collider.enabled = false;
		Focus_Obj.SetActiveRecursively(false);
		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -20.0f);

		// Unity's object test is false when no action effect was created or it is already
		// destroyed.
		if(m_kEffect)
		{
			DestroyImmediate(m_kEffect);
		}
	}
	
	public void CancelGuardian()
	{
		CloseGuardian();
		
		// Withdrawing parvati or mimicker still applies the opposing team's guardian at its
		// current level, because these two are the ones whose use would also apply the opponent's
		// buff.
		if(guardian_ID == GuardianID.parvati)
		{
			if(team == ETeamType.TT_TEAM1)
			{
				ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, 
					battlemain.battleUI.team2GuardianMan.team, 
					battlemain.battleUI.team2GuardianMan.guardian_Lev);					
			}
			else if(team == ETeamType.TT_TEAM2)
			{
				ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, 
					battlemain.battleUI.team1GuardianMan.team, 
					battlemain.battleUI.team1GuardianMan.guardian_Lev);					
			}
		}
		else if(guardian_ID == GuardianID.mimicker)
		{
			if(team == ETeamType.TT_TEAM1)
			{
				ApplyGuardian(battlemain.battleUI.team2GuardianMan.guardian_ID, battlemain.battleUI.team2GuardianMan.team, 
							battlemain.battleUI.team2GuardianMan.guardian_Lev);					
			}
			else if(team == ETeamType.TT_TEAM2)
			{
				ApplyGuardian(battlemain.battleUI.team1GuardianMan.guardian_ID, battlemain.battleUI.team1GuardianMan.team, 
							battlemain.battleUI.team1GuardianMan.guardian_Lev);					
			}
		}
	}
	
	public void OnUpdate(float _deltatime)
	{
		// Nothing progresses outside the combat state, so pauses and end-of-combat freeze all
		// timers.
		if(battlemain.BATTLESTATE == EBattleState.BS_COMBAT)
		{
			if(guardian_Lev > 0)
			{
				if(guardian_activeType == GuardianType.CoolDown)
				{
					// Cooldown progress adds real seconds until it reaches millstone, e.g. 7
					// seconds for chione.
					if(delta_millstone < millstone)
					{
						Add_MillstoneValue(_deltatime);
					}
				}
				
				if(guardian_activeType == GuardianType.TakeDamage || guardian_activeType == GuardianType.GiveDamage)
				{
					// When the window runs out, bUsed is cleared, progress is zeroed and a new
					// 5-second window starts.
					if(delta_tick_millstone > 0.0f)
					{
						delta_tick_millstone -= _deltatime;	
					}
					else
					{
						bUsed = false;
						delta_tick_millstone = tick_millstone;
						Reset_MillstoneValue();
					}
				}
				
				if(millstone <= delta_millstone &&
				guardian_activeType != GuardianType.Counter &&
				guardian_activeType != GuardianType.None &&
				guardian_activeType != GuardianType.Mission)
				{
					// While an offer is pending, only its timeout counts down, and the return
					// stops the skill being offered again each frame. On expiry CancelGuardian
					// zeroes progress.
					if(delta_tick_cancel > 0.0f)
					{
						delta_tick_cancel -= _deltatime;	
						
						if(delta_tick_cancel <= 0.0f)
						{
							CancelGuardian();
						}
						
						return;
					}

					// Damage types trigger once per window, guarded by bUsed.
					if(guardian_activeType == GuardianType.TakeDamage || guardian_activeType == GuardianType.GiveDamage)
					{
						if(bUsed == false)
						{
							if(team == ETeamType.TT_TEAM1)
							{
								Active_Wait();
							}
							else if(team == ETeamType.TT_TEAM2)
							{
								// Team 2 uses its skill straight away, with no player input.
								UseGuardian();
							}							
						}
					}
					else if(guardian_activeType != GuardianType.TakeDamage && guardian_activeType != GuardianType.GiveDamage)
					{
						if(team == ETeamType.TT_TEAM1)
						{
							Active_Wait();
						}
						else if(team == ETeamType.TT_TEAM2)
						{
							UseGuardian();
						}
					}
				}
			}
		}
	}

}
