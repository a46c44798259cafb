/*
 * Applies a guardian's active effect for one team in battle. The guardian ID selects a buff or
 * debuff prefab, the team selects which of battleMain's unit lists receives it, and the caster's
 * GuardianActiveUIManager gets the effect prefab path. Each branch that creates effects skips
 * units whose state is US_DEAD, then makes one new prefab instance per remaining unit, binds it to
 * that unit and activates it. Most effects go to the caster's own team, while chione debuffs the
 * opposing team. A team other than TT_TEAM1 or TT_TEAM2, or an unlisted guardian ID, changes
 * nothing.
 */
using UnityEngine;

public class GuardianActiveManager : MonoBehaviour
{
	/// <summary>
	/// Supplies the team1Units and team2Units lists that effects are spread over, and must be
	/// assigned before any activation.
	/// </summary>
	public BattleMain battleMain;

	/// <summary>
	/// There is one UI manager per side. Only its m_strPrefab field is written here, and a later
	/// activation for the same side overwrites the previous path.
	/// </summary>
	public GuardianActiveUIManager m_kTeam1;
	public GuardianActiveUIManager m_kTeam2;

	/// <summary>
	/// Calling this twice for the same guardian and team creates a second set of effect instances
	/// on each living unit, since nothing here checks for an existing one.
	/// </summary>
	public void Apply_GuardianBuff(GuardianID _guardianID, ETeamType Team, int GuardianLev)
	{
		// This buff receives no level; it is only given an owner and activated.
		if( _guardianID == GuardianID.misswhite)	// eumenides
		{
			// The team decides both which unit list is buffed and which UI manager's path is set,
			// and team 1 pairs with m_kTeam1.
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					// Only units alive at the moment of the call receive an effect; units added to
					// the list later are not covered.
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/WhiteBless_Buff")) as GameObject;
						WhiteBless_Buff buff = buffobj.GetComponent<WhiteBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Activate();
					}
				}

				// Each team 2 path adds an _enemy suffix to the team 1 path, a pattern every
				// guardian here follows.
				m_kTeam1.m_strPrefab = "guardian effects/white_witch_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/WhiteBless_Buff")) as GameObject;
						WhiteBless_Buff buff = buffobj.GetComponent<WhiteBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/white_witch_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.chione)	// chione
		{
			// A team 1 chione debuffs team2Units, and a team 2 chione debuffs team1Units. The
			// effect path still goes to the caster's own UI manager while the instances land on
			// the enemy.
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team2Units)	//디버프
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Debuffs/TestOfIce_DeBuff")) as GameObject;
						TestOfIce_DeBuff buff = buffobj.GetComponent<TestOfIce_DeBuff>();
						buff.SetDebuffOwner(iter);
						// Set_Level is called after the owner is set and before Activate, the same
						// order used by each levelled effect here.
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/chione_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team1Units) //디버프
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Debuffs/TestOfIce_DeBuff")) as GameObject;
						TestOfIce_DeBuff buff = buffobj.GetComponent<TestOfIce_DeBuff>();
						buff.SetDebuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/chione_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.odin)	// odin
		{
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						// The loaded prefab must carry the component fetched next, because
						// GetComponent returns null otherwise and the following calls throw.
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/OdinsEncouragement_Buff")) as GameObject;
						OdinsEncouragement_Buff buff = buffobj.GetComponent<OdinsEncouragement_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/Odin_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/OdinsEncouragement_Buff")) as GameObject;
						OdinsEncouragement_Buff buff = buffobj.GetComponent<OdinsEncouragement_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Odin_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.tiamat)	// tiamat
		{
			// Tiamat, like Odin, scales its buff with GuardianLev; only the prefab, the component
			// type and the effect path differ.
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/DragonsProtection_Buff")) as GameObject;
						DragonsProtection_Buff buff = buffobj.GetComponent<DragonsProtection_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/Tiamat_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/DragonsProtection_Buff")) as GameObject;
						DragonsProtection_Buff buff = buffobj.GetComponent<DragonsProtection_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Tiamat_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.phanes)	// phanes
		{
			// Each instance is bound to a single unit, so a team with five living units creates
			// five separate LifeBreath objects.
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/LifeBreath_Buff")) as GameObject;
						LifeBreath_Buff buff = buffobj.GetComponent<LifeBreath_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/Phanes_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/LifeBreath_Buff")) as GameObject;
						LifeBreath_Buff buff = buffobj.GetComponent<LifeBreath_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Phanes_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.zephyr)	// zephyr
		{
			// GuardianLev is passed unchanged to each levelled effect, with no clamping or range
			// check here.
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/WindBless_Buff")) as GameObject;
						WindBless_Buff buff = buffobj.GetComponent<WindBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/Zephyr_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/WindBless_Buff")) as GameObject;
						WindBless_Buff buff = buffobj.GetComponent<WindBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Zephyr_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.minerva)	// minerva
		{
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/InteligenceLight_Buff")) as GameObject;
						InteligenceLight_Buff buff = buffobj.GetComponent<InteligenceLight_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/minerva_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/InteligenceLight_Buff")) as GameObject;
						InteligenceLight_Buff buff = buffobj.GetComponent<InteligenceLight_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/minerva_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.fortuna)	// fortuna
		{
			// The fortuna ID maps to WargodBless_Buff and the Fortuna effect paths, and this chain
			// of branches is the only place that mapping appears.
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/WargodBless_Buff")) as GameObject;
						WargodBless_Buff buff = buffobj.GetComponent<WargodBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/Fortuna_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/WargodBless_Buff")) as GameObject;
						WargodBless_Buff buff = buffobj.GetComponent<WargodBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Fortuna_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.valkyrie)	// valkyrie
		{
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/ValkyrieBless_Buff")) as GameObject;
						ValkyrieBless_Buff buff = buffobj.GetComponent<ValkyrieBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam1.m_strPrefab = "guardian effects/Valkyrie_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
						GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/ValkyrieBless_Buff")) as GameObject;
						ValkyrieBless_Buff buff = buffobj.GetComponent<ValkyrieBless_Buff>();
						buff.SetBuffOwner(iter);
						buff.Set_Level(GuardianLev);
						buff.Activate();
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Valkyrie_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.parvati)	// parvati
		{
			if(Team == ETeamType.TT_TEAM1)
			{
				foreach(BaseUnit iter in battleMain.team1Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
					}
				}

				// For this guardian only the effect path is assigned, for either team.
				m_kTeam1.m_strPrefab = "guardian effects/Parvati_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				foreach(BaseUnit iter in battleMain.team2Units)
				{
					if(iter.unitState != EUnitState.US_DEAD)
					{
					}
				}

				m_kTeam2.m_strPrefab = "guardian effects/Parvati_effect_enemy";
			}
		}
		else if( _guardianID == GuardianID.mimicker)	// mimicker
		{
			// Mimicker touches no units; the call only selects which effect prefab the team's UI
			// manager holds.
			if(Team == ETeamType.TT_TEAM1)
			{
				m_kTeam1.m_strPrefab = "guardian effects/Mimicker_effect";
			}
			else if(Team == ETeamType.TT_TEAM2)
			{
				m_kTeam2.m_strPrefab = "guardian effects/Mimicker_effect_enemy";
			}
		}
	}
}
