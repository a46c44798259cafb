/*
 * Javelin thrower that starts on its secondary skill and moves to its primary skill after a
 * throw-and-pull sequence. InitSkills makes the secondary skill current, and ChangeUnitState picks
 * run and attack clips by the current skill. AnimEventAnimEnd drives the change: after a throw it
 * idles the unit and plays a pulling clip, and during_pulling then blocks every state change
 * except death and victory. When pulling ends, it swaps the item damage bonuses and gives the AI a
 * new attack behavior.
 */
using UnityEngine;

public class Hastati : JavelinThrower
{
	/// <summary>
	/// The last ST_SECONDARY skill found by InitSkills, made current at the end of that method.
	/// </summary>
	protected SkillBase			javelinSkill;
	
	/// <summary>
	/// Sword damage that AddItemStats holds out of baseAttackDamage and that is added back when
	/// pulling ends; javelinItemAdd is removed at that same moment.
	/// </summary>
	protected	float			swordItemAdd = 0f;
	protected	float			javelinItemAdd = 0f;
	
	/// <summary>
	/// Set from the end of a throw until the pulling clip reports its end; while it is set,
	/// ChangeUnitState honours only US_DEAD and US_VICTORY.
	/// </summary>
	protected	bool			during_pulling;
	
	public Hastati() : base()
	{
		unitID = EUnitID.C_HASTATI;
	}
	
	/// <summary>
	/// Runs after the base item pass and adjusts only for sword and javelin items. Example: if
	/// baseAttackDamage is 20 after the base call, a sword with rank stat 5 and a javelin with 3
	/// leave it at 15 during the javelin phase. The switch in AnimEventAnimEnd then makes it 15 - 3
	/// + 5 = 17.
	/// </summary>
	public override void AddItemStats()
	{		
		base.AddItemStats();
		
		foreach( BaseItem item in itemsEquiped)
		{
			ItemData itemData = battleMain.itemDB.GetItemData( (ItemID)item.itemID );
			// A rank outside base to 5-star changes nothing and leaves swordItemAdd at its
			// previous value.
			if ( item.itemID == EItemID.WR_SWORD || item.itemID == EItemID.WR_BASTARDSWORD || item.itemID == EItemID.WR_DRAGONSLAYER)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					baseAttackDamage -= itemData.StatBase;
					swordItemAdd = itemData.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					baseAttackDamage -= itemData.Stat1Star;
					swordItemAdd = itemData.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					baseAttackDamage -= itemData.Stat2Star;
					swordItemAdd = itemData.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					baseAttackDamage -= itemData.Stat3Star;
					swordItemAdd = itemData.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					baseAttackDamage -= itemData.Stat4Star;
					swordItemAdd = itemData.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					baseAttackDamage -= itemData.Stat5Star;
					swordItemAdd = itemData.Stat5Star;
				}
			}
			
			// The javelin stat is only recorded here; baseAttackDamage is left as it is.
			if (item.itemID == EItemID.AC_JAVELIN)
			{
				if(item.itemRank == EItemRank.IR_BASE)
				{
					javelinItemAdd = itemData.StatBase;
				}
				else if(item.itemRank == EItemRank.IR_1STAR)
				{
					javelinItemAdd = itemData.Stat1Star;
				}
				else if(item.itemRank == EItemRank.IR_2STAR)
				{
					javelinItemAdd = itemData.Stat2Star;
				}
				else if(item.itemRank == EItemRank.IR_3STAR)
				{
					javelinItemAdd = itemData.Stat3Star;
				}
				else if(item.itemRank == EItemRank.IR_4STAR)
				{
					javelinItemAdd = itemData.Stat4Star;
				}
				else if(item.itemRank == EItemRank.IR_5STAR)
				{
					javelinItemAdd = itemData.Stat5Star;
				}
			}
		}
	}
	
	public override void InitSkills()
	{
		base.InitSkills();
		
		foreach( SkillBase skill in Skills)
		{
			if ( skill.SKILLTYPE == ESkillType.ST_SECONDARY )
			{
				javelinSkill = skill;
			}
		}
		
		// The javelin skill becomes current right after caching, so the unit begins in its
		// throwing mode.
		SwitchCurrentSkill(javelinSkill);
	}
	
	/// <summary>
	/// Changes the unit state to something else and performs any actions for entering that state
	/// </summary>
	/// <param name="eState">
	/// The new EUnitState of the unit
	/// A <see cref="EUnitState"/>
	/// </param>
	public override void ChangeUnitState( EUnitState eState , bool force)
	{
		if (!during_pulling)
		{
			bool changeState = true;
	
			// Re-entering the same state still updates the flags below but does not restart its
			// clip.
			if(unitState == eState )
			{
				changeState = false;
			}
		 
			unitState = eState;
		
			queuedStateChange = EUnitState.US_INVALID; // reset the queued state change
			if ( eState == EUnitState.US_IDLE )
			{
				if (changeState)
				{
					CrossFadeAnim( "idle" );
				}

				isAbleNextAction = true;
				isAttackTarget = false;
				unitCommandState = EUnitCommandState.UCS_NONE;
			}
			else if ( eState == EUnitState.US_MOVE )
			{
				if (changeState)
				{
					// A current skill other than SI_SWORD or SI_JAVELIN plays no run clip.
					if (currentSkill.SKILLID == ESkillID.SI_SWORD)
					{
						CrossFadeAnim( "run sword" );
					}
					else if (currentSkill.SKILLID == ESkillID.SI_JAVELIN)
					{
						CrossFadeAnim( "run" );
					}
					
				}
				isAbleNextAction = true;
			}
			else if ( eState == EUnitState.US_BASE_ATTACK )
			{
			   // Check to see if the next attack can be performed yet
			   if( isAbleNextAction && changeState)
			   {
				  // The clip follows the current skill: throwing for the javelin, attack for the
				  // sword.
				  if (currentSkill.SKILLID == ESkillID.SI_JAVELIN)
				  {
					  CrossFadeAttackAnim( "throwing" );
				  }
					else if (currentSkill.SKILLID == ESkillID.SI_SWORD)
					{
					  CrossFadeAttackAnim( "attack" );
					}
			   }
			}
			else if( eState == EUnitState.US_DEAD )
			{
				CrossFadeAnim( "dead" );
				hitPoints = 0f;
				unitStateTime = 0f;
				targetUnit = null;
			}
			else if( eState == EUnitState.US_VICTORY )
			{
				// Look at the camera but stay upright 
				transform.LookAt(battleMain.clCamera.transform, Vector3.up );
				Quaternion rotation = transform.localRotation;
				rotation.x = 0f;
				rotation.z = 0f;
				transform.localRotation = rotation;
				animation.Play("victory");
				
				// allow the unit to loop the victory animation
				isAbleNextAction = true;
			}		
		}
		else
		{
			// While pulling, every other request, including idle, leaves unitState unchanged.
			if ( eState == EUnitState.US_DEAD )
			{
				CrossFadeAnim( "dead" );
				
				hitPoints = 0f;

				unitStateTime = 0f;
				targetUnit = null;
			}
			else if( eState == EUnitState.US_VICTORY )
			{
				// Look at the camera but stay upright 
				transform.LookAt(battleMain.clCamera.transform, Vector3.up );
				Quaternion rotation = transform.localRotation;
				rotation.x = 0f;
				rotation.z = 0f;
				transform.localRotation = rotation;
				animation.Play("victory");
				
				// allow the unit to loop the victory animation
				isAbleNextAction = true;
			}	
		}
	}
	
	public override void AnimEventAnimEnd( int param)
	{
		// Only javelin clips in combat are handled, so once the current skill is no longer
		// SI_JAVELIN these events do nothing.
		if ( battleMain.BATTLESTATE == EBattleState.BS_COMBAT && currentSkill.SKILLID == ESkillID.SI_JAVELIN)
		{
			if( param == 0 ) //normal
			{
				// Idle is requested before during_pulling is set; in the reverse order, the
				// pulling guard in ChangeUnitState would discard the request.
				ChangeUnitState(EUnitState.US_IDLE, true);
				
				CrossFadeAnim( "pulling" );
				
				during_pulling = true;
			}
			else if( param == 1)
			{
				// Cleared so that ChangeUnitState handles every state again.
				during_pulling = false;
				
				SwitchCurrentSkill(primarySkill);
				
				// Takes the javelin bonus out and puts the held-back sword bonus in, to match the
				// switch to primarySkill.
				baseAttackDamage -= javelinItemAdd;
				baseAttackDamage += swordItemAdd;
				
				// With a target, the AI attacks it within attackRange_SCALED; otherwise it
				// attack-moves.
				if ( targetUnit != null)
				{
					controller.currentBehavior.DoTransition( new AIBehaviorAttackTarget((BaseUnit)this, targetUnit, attackRange_SCALED) );
				}
				else
				{
					controller.currentBehavior.DoTransition( new AIBehaviorAttackMove((BaseUnit)this, 4f) );
				}
			}	
		}
	}
	
}
