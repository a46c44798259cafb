/*
 * Runs one unit's active power skill. Initalize loads the life, cooldown, effect names and
 * strength for the owner's skill ID and level. SkillStart, SkillBuff, SkillDeBuff and SkillEnd
 * each look up the owner's PowerSkillID in one of four delegate tables and call the nested Action
 * method found there. SkillStart is gated by a ready flag that UpdateCoolTime sets once the
 * cooldown has passed. SkillBuff and SkillDeBuff act only while the active flag set by SkillStart
 * is on, until SkillEnd clears it, either through UpdateLifeTime or from an action that fires
 * once. The actions share m_fBuffAmount and the target lists as scratch state, so each end action
 * can undo what its start or buff step added.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class PowerSkill
{
	/// <summary>
	/// Set by Initalize only after the skill info is found; the other methods read it directly, so
	/// Initalize must get that far before they are called.
	/// </summary>
	BaseUnit m_kOwner;
	public BaseUnit Owner {
		get {
			return m_kOwner;
		}
	}
	
	/// <summary>
	/// Prefab names under the power skill effects folder, played on the owner at start and on the
	/// target when buffs, debuffs or Vengeance land; an empty name means no effect.
	/// </summary>
	string m_strEffectOwner = string.Empty;
	string m_strEffectTarget = string.Empty;
	/// <summary>
	/// Parallel to m_kTargetBuff for Saint and Commander: index i holds a companion and the amount
	/// added to it, so the end actions can undo each one. Thunder also collects nearby enemies into
	/// it.
	/// </summary>
	List<BaseUnit> m_kTarget;
	List<float> m_kTargetBuff = new List<float>();
	/// <summary>
	/// Total attack speed Lighterning has added during the current activation, removed in one step
	/// by DeLighterning.
	/// </summary>
	float m_fAddedSpeed = 0f;

	GameObject m_kIconEffect;
	SkillIcon m_kSkillIcon;

	/// <summary>
	/// Read from the skill info. A zero life time means UpdateLifeTime never ends the skill, and a
	/// zero cooldown makes UpdateCoolTime do nothing.
	/// </summary>
	float m_fLifeTime = 0f;
	float m_fCoolTime = 0f;
	float m_fElapsedLife = 0f;
	float m_fElapsedCool = 0f;
	
	PowerSkillInfo.ActivePos m_eActivePos = PowerSkillInfo.ActivePos.Default;
	/// <summary>
	/// Skill strength as a fraction: the info table holds percents, so a level value of 20 becomes
	/// 0.2. Several actions multiply it back by 100 to use the raw table value.
	/// </summary>
	float m_fAmount = 0f;
	/// <summary>
	/// m_bReady gates SkillStart; m_bActive gates the buff and debuff steps and life timing. The
	/// cooldown starts counting at SkillStart while the skill may still be active.
	/// </summary>
	bool m_bReady = false;
	bool m_bActive = false;
	/// <summary>
	/// Scratch value shared by one skill's actions: a bonus to remove at the end, a damage tally, a
	/// heal amount or a speed step, depending on the skill ID.
	/// </summary>
	float m_fBuffAmount = 0f;

	public delegate void SkillList (PowerSkill kSkill);

	/// <summary>
	/// Start actions, indexed by casting the owner's PowerSkillID to int, so each entry must sit at
	/// its enum value's position; null means nothing happens in this phase. The other three tables
	/// share this layout.
	/// </summary>
	public SkillList[] m_kSkillStart = new SkillList[]{
		null, // PowerSkillID.None
		Action.Destruction, // PowerSkillID.Destruction
		null, // PowerSkillID.Gravity
		Action.Vengeance, // PowerSkillID.Vengeance
		null, // PowerSkillID.Enchantment
		null, // PowerSkillID.Frost
		null, // PowerSkillID.Weaken
		null, // PowerSkillID.Piercing
		Action.Protection, // PowerSkillID.Protection	
		Action.Assassin, // PowerSkillID.Assassin
		null, // PowerSkillID.Silence
		Action.Medic, // PowerSkillID.Medic
		Action.Saint, // PowerSkillID.Saint
		Action.Commander, // PowerSkillID.Commander
		Action.Thunder, // PowerSkillID.Thunder
		Action.Purification, // PowerSkillID.Purification
		Action.Savage, // PowerSkillID.Savage
		Action.Phoenix, // PowerSkillID.Phoenix
		Action.Lighterning, // PowerSkillID.Lighterning
		null, // PowerSkillID.Vampire
		Action.Brawler, // PowerSkillID.Brawler
	};
	
	/// <summary>
	/// Per-hit hook reached through SkillBuff; fValue is whatever the caller passes for that skill,
	/// and the return value goes back to that caller.
	/// </summary>
	public delegate float BuffList (PowerSkill kSkill, float fValue);

	public BuffList[] m_kSkillBuff = new BuffList[]{
		null, // PowerSkillID.None
		null, // PowerSkillID.Destruction
		null, // PowerSkillID.Gravity
		Action.BuffVengeance, // PowerSkillID.Vengeance
		null, // PowerSkillID.Enchantment
		null, // PowerSkillID.Frost
		null, // PowerSkillID.Weaken
		Action.BuffPiercing, // PowerSkillID.Piercing
		null, // PowerSkillID.Protection	
		Action.BuffAssassin, // PowerSkillID.Assassin
		null, // PowerSkillID.Silence
		null, // PowerSkillID.Medic
		null, // PowerSkillID.Saint
		null, // PowerSkillID.Commander
		Action.BuffThunder, // PowerSkillID.Thunder
		null, // PowerSkillID.Purification
		null, // PowerSkillID.Savage
		Action.BuffPhoenix, // PowerSkillID.Phoenix
		Action.BuffLighterning, // PowerSkillID.Lighterning
		Action.BuffVampire, // PowerSkillID.Vampire
		null, // PowerSkillID.Brawler
	};

	/// <summary>
	/// Applied to the owner's current target by SkillDeBuff.
	/// </summary>
	public SkillList[] m_kSkillDeBuff = new SkillList[]{
		null, // PowerSkillID.None
		null, // PowerSkillID.Destruction
		Action.DeBuffGravity, // PowerSkillID.Gravity
		null, // PowerSkillID.Vengeance
		Action.DeBuffEnchantment, // PowerSkillID.Enchantment
		Action.DeBuffFrost, // PowerSkillID.Frost
		Action.DeBuffWeaken, // PowerSkillID.Weaken
		null, // PowerSkillID.Piercing
		null, // PowerSkillID.Protection	
		null, // PowerSkillID.Assassin
		Action.DeBuffSilence, // PowerSkillID.Silence
		null, // PowerSkillID.Medic
		null, // PowerSkillID.Saint
		null, // PowerSkillID.Commander
		null, // PowerSkillID.Thunder
		null, // PowerSkillID.Purification
		null, // PowerSkillID.Savage
		null, // PowerSkillID.Phoenix
		null, // PowerSkillID.Lighterning
		null, // PowerSkillID.Vampire
		null, // PowerSkillID.Brawler
	};

	/// <summary>
	/// Run by SkillEnd to take back what the start or buff step changed.
	/// </summary>
	public SkillList[] m_kSkillEnd = new SkillList[]{
		null, // PowerSkillID.None
		Action.DeDestruction, // PowerSkillID.Destruction
		null, // PowerSkillID.Gravity
		null, // PowerSkillID.Vengeance
		null, // PowerSkillID.Enchantment
		null, // PowerSkillID.Frost
		null, // PowerSkillID.Weaken
		null, // PowerSkillID.Piercing
		Action.DeProtection, // PowerSkillID.Protection	
		Action.DeAssassin, // PowerSkillID.Assassin
		null, // PowerSkillID.Silence
		null, // PowerSkillID.Medic
		Action.DeSaint, // PowerSkillID.Saint
		Action.DeCommander, // PowerSkillID.Commander
		Action.DeThunder, // PowerSkillID.Thunder
		null, // PowerSkillID.Purification
		Action.DeSavage, // PowerSkillID.Savage
		Action.DePhoenix, // PowerSkillID.Phoenix
		Action.DeLighterning, // PowerSkillID.Lighterning
		null, // PowerSkillID.Vampire
		Action.DeBrawler, // PowerSkillID.Brawler
	};

	public class Action
	{
		// Destruction 
		public static void Destruction(PowerSkill kSkill)
		{
			// Stores the exact bonus so DeDestruction removes the same amount even if attack
			// changes meanwhile: attack 100 with 0.3 becomes 130, and 30 is subtracted at the end.
			kSkill.m_fBuffAmount = kSkill.m_kOwner.baseAttackDamage * kSkill.m_fAmount;
			kSkill.m_kOwner.baseAttackDamage += kSkill.m_fBuffAmount;
			Debug.LogWarning("Destruction : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}
		
		public static void DeDestruction(PowerSkill kSkill)
		{
			kSkill.m_kOwner.baseAttackDamage -= kSkill.m_fBuffAmount;
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DeDestruction : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}
		
		// Gravity 
		public static void DeBuffGravity(PowerSkill kSkill)
		{	
			// Each debuff action spawns a new object carrying the debuff component, aims it at the
			// owner's target with the owner as caster, and tags the target with this skill ID so
			// SkillDeBuff does not place it again.
			GameObject kObj = new GameObject();
			DebuffGravity kBuff = kObj.AddComponent<DebuffGravity>();
			kBuff.SetDebuffOwner(kSkill.m_kOwner.targetUnit);
			kBuff.SetDebuffCaster(kSkill.m_kOwner);
			kBuff.Life = 4f;
			kBuff.Amount = kSkill.m_fAmount;
			kBuff.Activate();
			kSkill.m_kOwner.targetUnit.m_ePSkillDeBuff = PowerSkillID.Gravity;
			Debug.LogWarning("Gravity : " + kSkill.m_fAmount.ToString());
		}

		// Vengeance
		public static void Vengeance(PowerSkill kSkill)
		{
			// Clears the tally that BuffVengeance fills while active; Vengeance has no end action,
			// so the tally survives SkillEnd for GetVengeance to collect.
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("Vengeance : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}

		public static float BuffVengeance(PowerSkill kSkill, float fDamage)
		{
			// Adds the passed damage to the tally and returns 0, so the caller gets nothing back
			// from this call.
			kSkill.m_fBuffAmount += fDamage;
			return 0f;
		}

		// Enchantment
		public static void DeBuffEnchantment(PowerSkill kSkill)
		{	
			GameObject kObj = new GameObject();
			DebuffEncahant kBuff = kObj.AddComponent<DebuffEncahant>();
			kBuff.SetDebuffOwner(kSkill.m_kOwner.targetUnit);
			kBuff.SetDebuffCaster(kSkill.m_kOwner);
			kBuff.Life = 3f;
			// Unlike the other debuffs, the amount scales with the owner's attack: attack 200 with
			// 0.15 gives 30.
			kBuff.Amount = kSkill.m_kOwner.baseAttackDamage * kSkill.m_fAmount;
			kBuff.Activate();
			kSkill.m_kOwner.targetUnit.m_ePSkillDeBuff = PowerSkillID.Enchantment;
			Debug.LogWarning("Enchant : " + (kSkill.m_kOwner.baseAttackDamage * kSkill.m_fAmount).ToString());
		}

		// Frost
		public static void DeBuffFrost(PowerSkill kSkill)
		{	
			GameObject kObj = new GameObject();
			DebuffFrost kBuff = kObj.AddComponent<DebuffFrost>();
			kBuff.SetDebuffOwner(kSkill.m_kOwner.targetUnit);
			kBuff.SetDebuffCaster(kSkill.m_kOwner);
			kBuff.Life = 3f;
			kBuff.Amount = kSkill.m_fAmount;
			kBuff.Activate();
			kSkill.m_kOwner.targetUnit.m_ePSkillDeBuff = PowerSkillID.Frost;
			Debug.LogWarning("Frost : " + kSkill.m_fAmount.ToString());
		}

		// Weaken
		public static void DeBuffWeaken(PowerSkill kSkill)
		{	
			GameObject kObj = new GameObject();
			DebuffWeaken kBuff = kObj.AddComponent<DebuffWeaken>();
			kBuff.SetDebuffOwner(kSkill.m_kOwner.targetUnit);
			kBuff.SetDebuffCaster(kSkill.m_kOwner);
			kBuff.Life = 4f;
			kBuff.Amount = kSkill.m_fAmount;
			kBuff.Activate();
			kSkill.m_kOwner.targetUnit.m_ePSkillDeBuff = PowerSkillID.Weaken;
			Debug.LogWarning("Weaken : " + kSkill.m_fAmount.ToString());
		}

		// Piercing
		public static float BuffPiercing(PowerSkill kSkill, float fArmor)
		{
			// Returns a share of the passed armor: armor 50 with 0.4 gives 20.
			return fArmor * kSkill.m_fAmount;
		}

		// Protection
		public static void Protection(PowerSkill kSkill)
		{
			// Multiplying by 100 restores the raw table percent, so a table value of 25 adds 25
			// mitigation; DeProtection subtracts the same figure.
			kSkill.m_kOwner.damageMitigation += kSkill.m_fAmount * 100f;
			Debug.LogWarning("Protection : " + kSkill.m_kOwner.damageMitigation.ToString());
		}

		public static void DeProtection(PowerSkill kSkill)
		{
			kSkill.m_kOwner.damageMitigation -= kSkill.m_fAmount * 100f;
			Debug.LogWarning("DeProtection : " + kSkill.m_kOwner.damageMitigation.ToString());
		}

		// Assassin
		public static void Assassin(PowerSkill kSkill)
		{
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("Assasin : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}

		public static float BuffAssassin(PowerSkill kSkill, float fValue)
		{
			// Each call removes the previous bonus, adds another share of the unbuffed attack and
			// reapplies the total, so it grows linearly: base 100 with 0.1 gives 110 after one
			// call and 120 after two. DeAssassin removes the whole total.
			kSkill.m_kOwner.baseAttackDamage -= kSkill.m_fBuffAmount;
			kSkill.m_fBuffAmount += kSkill.m_kOwner.baseAttackDamage * kSkill.m_fAmount;
			kSkill.m_kOwner.baseAttackDamage += kSkill.m_fBuffAmount;
			return 0f;
		}

		public static void DeAssassin(PowerSkill kSkill)
		{
			kSkill.m_kOwner.baseAttackDamage -= kSkill.m_fBuffAmount;
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DeAssasin : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}

		// Silence
		public static void DeBuffSilence(PowerSkill kSkill)
		{	
			GameObject kObj = new GameObject();
			DebuffSilence kBuff = kObj.AddComponent<DebuffSilence>();
			kBuff.SetDebuffOwner(kSkill.m_kOwner.targetUnit);
			kBuff.SetDebuffCaster(kSkill.m_kOwner);
			// Life is the raw table value rather than a fraction.
			kBuff.Life = kSkill.m_fAmount * 100f;
			kBuff.Activate();
			kSkill.m_kOwner.targetUnit.m_ePSkillDeBuff = PowerSkillID.Silence;
			// Silence fires once: the skill ends as soon as the debuff is placed.
			kSkill.SkillEnd();
			Debug.LogWarning("Silence : " + (kSkill.m_fAmount * 100f).ToString());
		}

		// Medic
		public static void Medic(PowerSkill kSkill)
		{
			// Heals a share of maximum hit points, capped at the maximum: max 1000, current 900
			// and 0.2 would reach 1100 and is clamped to 1000. The skill then ends at once.
			kSkill.m_kOwner.hitPoints += kSkill.m_kOwner.maxHitPoints * kSkill.m_fAmount;
			if( kSkill.m_kOwner.hitPoints > kSkill.m_kOwner.maxHitPoints )
			{
				kSkill.m_kOwner.hitPoints = kSkill.m_kOwner.maxHitPoints;
			}
			kSkill.SkillEnd();
			Debug.LogWarning("Medic : " + kSkill.m_kOwner.hitPoints.ToString());
		}
		
		// Saint
		public static void Saint(PowerSkill kSkill)
		{
			foreach( BaseUnit kCompanion in kSkill.m_kOwner.allies )
			{	
				// Allies are matched to the owner by name, so any ally sharing the owner's name is
				// skipped too; only living allies closer than 5 units are raised.
				if( kCompanion.name == kSkill.m_kOwner.name || kCompanion.IsDead() ) 
					continue;
				
				float fDistance = Vector3.Distance(kSkill.m_kOwner.transform.position, kCompanion.transform.position);
				if( fDistance < 5f )
				{
					// m_fBuffAmount is overwritten per companion, so after the loop it holds only
					// the last one; DeSaint does not rely on it for that reason and uses the value
					// kept per companion in m_kTargetBuff.
					kSkill.m_fBuffAmount = kCompanion.armor * kSkill.m_fAmount;
					kCompanion.armor += kSkill.m_fBuffAmount;
					kSkill.m_kTarget.Add(kCompanion);
					kSkill.m_kTargetBuff.Add(kSkill.m_fBuffAmount);
					Debug.LogWarning("Saint : " + kCompanion.armor.ToString());
				}
			}
		}

		public static void DeSaint(PowerSkill kSkill)
		{	
			// Both lists were filled together, so index i of m_kTarget is the companion that
			// received m_kTargetBuff[i].
			for( int i = 0; i < kSkill.m_kTargetBuff.Count; i++ )
			{	
				BaseUnit kComp = kSkill.m_kTarget[i];
				// Undoes the raise by subtracting the amount added to this companion, so a buff
				// of 20% on armor 50 (raised to 60) returns to 50. Any armor change made to the
				// companion meanwhile is left as it is.
				kSkill.m_fBuffAmount = kSkill.m_kTargetBuff[i];
				kComp.armor -= kSkill.m_fBuffAmount;
				Debug.LogWarning("DeSaint : " + kComp.armor.ToString());
			}
			// Only the amounts are cleared here; SkillStart clears both lists before the next
			// activation.
			kSkill.m_kTargetBuff.Clear();
		}

		// Commander
		public static void Commander(PowerSkill kSkill)
		{
			foreach( BaseUnit kCompanion in kSkill.m_kOwner.allies )
			{	
				if( kCompanion.name == kSkill.m_kOwner.name || kCompanion.IsDead() ) 
					continue;
				
				float fDistance = Vector3.Distance(kSkill.m_kOwner.transform.position, kCompanion.transform.position);
				if( fDistance < 5f )
				{
					kSkill.m_fBuffAmount = kCompanion.baseAttackDamage * kSkill.m_fAmount;
					kCompanion.baseAttackDamage += kSkill.m_fBuffAmount;
					kSkill.m_kTarget.Add(kCompanion);
					kSkill.m_kTargetBuff.Add(kSkill.m_fBuffAmount);
					Debug.LogWarning("Commander : " + kCompanion.baseAttackDamage.ToString());
				}
			}
		}

		public static void DeCommander(PowerSkill kSkill)
		{	
			for( int i = 0; i < kSkill.m_kTargetBuff.Count; i++ )
			{	
				BaseUnit kComp = kSkill.m_kTarget[i];
				// Same as DeSaint: attack 100 raised by 0.2 to 120 goes back to 100 by subtracting
				// the stored 20.
				kSkill.m_fBuffAmount = kSkill.m_kTargetBuff[i];
				kComp.baseAttackDamage -= kSkill.m_fBuffAmount;
				Debug.LogWarning("DeCommander : " + kComp.baseAttackDamage.ToString());
			}
			kSkill.m_kTargetBuff.Clear();
		}

		// Thunder
		public static void Thunder(PowerSkill kSkill)
		{
			// Damage is the raw table value, so a table value of 80 removes 80 hit points from one
			// enemy.
			kSkill.m_fBuffAmount = kSkill.m_fAmount * 100f;
			Debug.LogWarning("Thunder : " + kSkill.m_fBuffAmount.ToString());
		}

		public static float BuffThunder(PowerSkill kSkill, float fValue)
		{	
			// Only an owner in its base attack state triggers the strike; otherwise the skill
			// stays active for a later call.
			if( kSkill.m_kOwner.unitState != EUnitState.US_BASE_ATTACK ) 
				return 0f;

			foreach( BaseUnit kEnemy in kSkill.m_kOwner.enemies )
			{	
				if( kEnemy.IsDead() ) 
					continue;
				
				// Distance is measured from the owner's target, not the owner, so the strike lands
				// on a living enemy within 3 units of that target.
				float fDistance = Vector3.Distance(kSkill.m_kOwner.targetUnit.transform.position, kEnemy.transform.position);
				if( fDistance < 3f )
				{
					kSkill.m_kTarget.Add(kEnemy);
				}
			}
			
			if( kSkill.m_kTarget.Count > 0 )
			{
				// The int overload excludes the upper bound, so the index stays inside the list.
				int iRandom = UnityEngine.Random.Range(0, kSkill.m_kTarget.Count);
				kSkill.m_kTarget[iRandom].hitPoints -= kSkill.m_fBuffAmount;
				if( string.IsNullOrEmpty(kSkill.m_strEffectTarget) == false )
				{
					string strFile = "Prefabs/Effects/power skill/" + kSkill.m_strEffectTarget;
					ParticleHelper.StartParticleEffect(kSkill.m_kTarget[iRandom].transform, strFile, Vector3.zero );
				}
			}

			// Ends the skill after the first attacking call, even when no enemy was in range.
			kSkill.SkillEnd();
			return 0f;
		}

		public static void DeThunder(PowerSkill kSkill)
		{
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DeThunder : " + kSkill.m_fBuffAmount.ToString());
		}

		// Purification
		public static void Purification(PowerSkill kSkill)
		{
			// Deactivates each debuff on the owner, resets the owner's debuff tag to None and ends
			// the skill at once.
			foreach( DebuffBase kDebuff in kSkill.m_kOwner.debuffsApplied )
			{
				kDebuff.DeActivate();
			}
			
			kSkill.m_kOwner.m_ePSkillDeBuff = PowerSkillID.None;
			kSkill.SkillEnd();
		}

		// Savage
		public static void Savage(PowerSkill kSkill)
		{
			// The bonus scales with maximum hit points rather than attack: max 1000 with 0.05 adds
			// 50 attack, which DeSavage removes.
			kSkill.m_fBuffAmount = kSkill.m_kOwner.maxHitPoints * kSkill.m_fAmount;
			kSkill.m_kOwner.baseAttackDamage += kSkill.m_fBuffAmount;
			Debug.LogWarning("Savage : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}
		
		public static void DeSavage(PowerSkill kSkill)
		{
			kSkill.m_kOwner.baseAttackDamage -= kSkill.m_fBuffAmount;
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DeSavage : " + kSkill.m_kOwner.baseAttackDamage.ToString());
		}

		// Phoenix
		public static void Phoenix(PowerSkill kSkill)
		{	
			// Marks the owner as holding Phoenix and stores the amount to hand back: max hit
			// points 800 with 0.25 stores 200.
			kSkill.m_kOwner.m_ePSkillBuff = PowerSkillID.Phoenix;
			kSkill.m_fBuffAmount = kSkill.m_kOwner.maxHitPoints * kSkill.m_fAmount;
			Debug.LogWarning("Phoenix : " + kSkill.m_fBuffAmount.ToString());
		}

		public static float BuffPhoenix(PowerSkill kSkill, float fValue)
		{
			// Read before SkillEnd because DePhoenix zeroes m_fBuffAmount; the amount is returned
			// once and the skill ends.
			float fAmount = kSkill.m_fBuffAmount;
			kSkill.SkillEnd();
			return fAmount;
		}
		
		public static void DePhoenix(PowerSkill kSkill)
		{
			kSkill.m_kOwner.m_ePSkillBuff = PowerSkillID.None;
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DePhoenix : " + kSkill.m_fBuffAmount.ToString());
		}

		// Lighterning
		public static void Lighterning(PowerSkill kSkill)
		{	
			// The step is fixed from the speed at start: speed 2 with 0.25 gives 0.5, so buff
			// calls raise it to 2.5, 3, 3.5 and 4, then stop, with 2 recorded in m_fAddedSpeed.
			kSkill.m_fBuffAmount = kSkill.m_kOwner.attackSpeed * kSkill.m_fAmount;
			Debug.LogWarning("Lighterning : " + kSkill.m_kOwner.attackSpeedMultiplier.ToString());
		}
		
		public static float BuffLighterning(PowerSkill kSkill, float fValue)
		{	
			// Attack speed is only raised while below 4, and the raise is applied on every call
			// during the skill, so the result can stop just above 4. DeLighterning resets the step
			// and takes back the added speed.
			if( kSkill.m_kOwner.attackSpeed < 4f)
			{	
				kSkill.m_kOwner.attackSpeed += kSkill.m_fBuffAmount;
				kSkill.m_fAddedSpeed += kSkill.m_fBuffAmount;
			}
			return 0f;
		}
		
		public static void DeLighterning(PowerSkill kSkill)
		{
			kSkill.m_kOwner.attackSpeed -= kSkill.m_fAddedSpeed;
			kSkill.m_fAddedSpeed = 0f;
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DeLighterning : " + kSkill.m_kOwner.attackSpeedMultiplier.ToString());
		}
		
		// Vampire
		public static float BuffVampire(PowerSkill kSkill, float fDamage)
		{
			// Returns a share of the passed damage: 200 with 0.1 gives 20.
			return fDamage * kSkill.m_fAmount;
		}

		// Brawler
		public static void Brawler(PowerSkill kSkill)
		{
			// Armor is raised by a share of attack: attack 150 with 0.2 adds 30 armor, removed by
			// DeBrawler.
			kSkill.m_fBuffAmount = kSkill.m_kOwner.baseAttackDamage * kSkill.m_fAmount;
			kSkill.m_kOwner.armor += kSkill.m_fBuffAmount;
			Debug.LogWarning("Brawler : " + kSkill.m_kOwner.armor.ToString());
		}
		
		public static void DeBrawler(PowerSkill kSkill)
		{
			kSkill.m_kOwner.armor -= kSkill.m_fBuffAmount;
			kSkill.m_fBuffAmount = 0f;
			Debug.LogWarning("DeBrawler : " + kSkill.m_kOwner.armor.ToString());
		}
	}

	public PowerSkill()
	{
	}

	public void Initalize(BaseUnit kOwner, ETeamType _team)
	{
		// Each early return leaves the skill without an owner and not ready.
		if( kOwner == null ) return;
		SceneInGame scene = Singleton<SceneManager>.Instance.GetScene<SceneInGame>();
		if( scene == null ) return;
		
		PowerSkillInfo kInfo = scene.GetPowerSkillInfo(kOwner.m_ePSkillID);
		if( kInfo == null ) return;

		m_fLifeTime = kInfo.m_fLife;
		m_fCoolTime = kInfo.m_fCool;
		m_eActivePos = kInfo.m_ePos;
		m_strEffectOwner = kInfo.m_strEffectOwner;
		m_strEffectTarget = kInfo.m_strEffectTarget;
		// The skill level indexes the amount table directly, so it must be within that table's
		// range.
		m_fAmount = kInfo.m_kAmount[kOwner.m_iPSkillLevel] * 0.01f;

		if ( kOwner.m_ePSkillID == PowerSkillID.Purification)
		{
			// Purification's cooldown is the raw amount value, so 30 at this level gives a
			// cooldown of 30.
			m_fCoolTime = m_fAmount * 100;
		}

		m_kOwner = kOwner;

		if( m_kTarget == null )
		{
			m_kTarget = new List<BaseUnit>();
		}
		m_kTarget.Clear();
		
		Transform targetTransform = null;
		// Team one uses the player icon row and first slot index, team two the enemy row and
		// second slot index; any other team returns here with the skill not ready.
		if ( _team == ETeamType.TT_TEAM1) 
		{
			targetTransform = kOwner.battleMain.battleUI.m_kPSkillIcons.transform.GetChild(kOwner.m_bSlotIndex);
		}
		if ( _team == ETeamType.TT_TEAM2) 
		{
			targetTransform = kOwner.battleMain.battleUI.m_kPSkillIconsEnemy.transform.GetChild(kOwner.m_bSlotIndex2);
		}
		if( targetTransform == null ) return;
		m_kSkillIcon = targetTransform.GetComponent<SkillIcon>();
		m_kSkillIcon.Initlize(this);
		
		m_bReady = true;
		// Starts the elapsed cooldown full, so GetCoolRatio reports 1 and the button shows ready.
		m_fElapsedCool = m_fCoolTime;
		
		// ui setting
		SetButtonState();
	}

	public void SkillStart( Transform kTrans )
	{
		if( m_kOwner.m_ePSkillID == PowerSkillID.None || m_bReady == false || m_kOwner.IsDead() ) return;

		ParticleHelper.StartParticleEffect(kTrans, "Prefabs/UI/power skill button active", Vector3.zero );

		// Cleared before the start action because Saint and Commander append to both lists and
		// Thunder collects into m_kTarget.
		m_kTarget.Clear();
		m_kTargetBuff.Clear();
		
		if( m_kSkillStart[(int)m_kOwner.m_ePSkillID] != null )
		{
			// The start action runs while m_bActive is still false, before the flags below are
			// set.
			m_kSkillStart[(int)m_kOwner.m_ePSkillID](this);
		}
		
		m_bReady = false;
		m_bActive = true;
		m_fElapsedLife = 0f;
		// The cooldown counts from activation, not from SkillEnd, since UpdateCoolTime checks only
		// m_bReady.
		m_fElapsedCool = 0f;
		
		// effect
		UiImageShow_HPBAR kHP = m_kOwner.gameObject.GetComponentInChildren<UiImageShow_HPBAR>();
		
		Vector3 vecEnd = Vector3.zero;
		vecEnd.y = m_kOwner.GetComponent<CapsuleCollider>().height;
		string strPrefab = "Prefabs/Effects/power skill/skill_action_effect";
		// The marker effect is parented to the unit's HP bar and destroyed in SkillEnd.
		m_kIconEffect = NGUITools.AddChild(kHP.gameObject, Resources.Load(strPrefab) as GameObject );
		
		if( string.IsNullOrEmpty(m_strEffectOwner) == false )
		{
			vecEnd = Vector3.zero;
			// Center places the effect at the collider center, Head at collider height, and the
			// default at the unit's origin; the target effects below use the same rule.
			if( m_eActivePos == PowerSkillInfo.ActivePos.Center )
			{
				vecEnd = m_kOwner.GetComponent<CapsuleCollider>().center;
			}
			else if( m_eActivePos == PowerSkillInfo.ActivePos.Head )
			{
				vecEnd.y = m_kOwner.GetComponent<CapsuleCollider>().height;
			}
			
			strPrefab = "Prefabs/Effects/power skill/" + m_strEffectOwner;
			ParticleHelper.StartParticleEffect(m_kOwner.transform, strPrefab, vecEnd );
		}
		
		// Using a skill pushes back the cooldown of every other living ally that has a power
		// skill, through ResetCoolTime.
		foreach( BaseUnit kCompanion in m_kOwner.allies )
		{	
			if( kCompanion.name == m_kOwner.name || kCompanion.IsDead() ) 
				continue;
			
			if( kCompanion.m_kPowerSkill != null )
			{
				kCompanion.m_kPowerSkill.ResetCoolTime();
			}
		}
		
		GameObject kIconCool = m_kSkillIcon.transform.Find("ready").gameObject;
		kIconCool.SetActive(false);
	}

	public float SkillBuff( PowerSkillID eID, float fValue = 0f )
	{
		// Returns 0 unless the passed ID is the owner's skill and it is active; every skill but
		// Phoenix also needs a current target.
		if( m_kOwner.m_ePSkillID == PowerSkillID.None || m_bActive == false || m_kOwner.m_ePSkillID != eID ) return 0f;
		if( eID != PowerSkillID.Phoenix )
		{
			if ( m_kOwner.targetUnit == null ) return 0f;
		}

		float fResult = 0f;
		if( m_kSkillBuff[(int)eID] != null )
		{
			fResult = m_kSkillBuff[(int)eID](this, fValue);
			
			// Thunder is skipped because BuffThunder plays its own effect on the enemy it hits.
			if( string.IsNullOrEmpty(m_strEffectTarget) == false && m_kOwner.m_ePSkillID != PowerSkillID.Thunder && m_kOwner.targetUnit != null )
			{
				Vector3 vecEnd = Vector3.zero;
				if( m_eActivePos == PowerSkillInfo.ActivePos.Center )
				{
					vecEnd = m_kOwner.targetUnit.GetComponent<CapsuleCollider>().center;
				}
				else if( m_eActivePos == PowerSkillInfo.ActivePos.Head )
				{
					vecEnd.y = m_kOwner.targetUnit.GetComponent<CapsuleCollider>().height;
				}
				
				string strPrefab = "Prefabs/Effects/power skill/" + m_strEffectTarget;
				ParticleHelper.StartParticleEffect(m_kOwner.targetUnit.transform, strPrefab, vecEnd );
			}
		}
		return fResult;
	}

	public void SkillDeBuff()
	{
		if( m_kOwner.m_ePSkillID == PowerSkillID.None || m_bActive == false || m_kOwner.targetUnit == null ) return;
		// Skips when this skill has no debuff, or the target is still tagged with this skill's ID.
		if( m_kSkillDeBuff[(int)m_kOwner.m_ePSkillID] == null || m_kOwner.m_ePSkillID == m_kOwner.targetUnit.m_ePSkillDeBuff ) return;

		m_kSkillDeBuff[(int)m_kOwner.m_ePSkillID](this);
		
		if( string.IsNullOrEmpty(m_strEffectTarget) == false )
		{	
			Vector3 vecEnd = Vector3.zero;
			if( m_eActivePos == PowerSkillInfo.ActivePos.Center )
			{
				vecEnd = m_kOwner.targetUnit.GetComponent<CapsuleCollider>().center;
			}
			else if( m_eActivePos == PowerSkillInfo.ActivePos.Head )
			{
				vecEnd.y = m_kOwner.targetUnit.GetComponent<CapsuleCollider>().height;
			}
			
			string strPrefab = "Prefabs/Effects/power skill/" + m_strEffectTarget;
			ParticleHelper.StartParticleEffect(m_kOwner.targetUnit.transform, strPrefab, vecEnd );
		}
	}

	public void SkillEnd()
	{
		if( m_kOwner.m_ePSkillID == PowerSkillID.None ) return;

		// m_bReady is left alone, so the cooldown running since SkillStart continues.
		if( m_kSkillEnd[(int)m_kOwner.m_ePSkillID] != null )
		{
			m_kSkillEnd[(int)m_kOwner.m_ePSkillID](this);
		}
		
		GameObject.DestroyImmediate(m_kIconEffect);
		m_bActive = false;
	}

	public void UpdateCoolTime( float fTime )
	{
		if( m_kOwner.m_ePSkillID == PowerSkillID.None ) return;

		// Once ready, or with a zero cooldown, time is not accumulated. Readiness needs elapsed to
		// exceed the cooldown: with 10 and ticks of 2.5, the fifth tick (12.5) sets it.
		if( m_bReady || m_fCoolTime == 0f ) return;
		
		m_fElapsedCool += fTime;
		if( m_fElapsedCool > m_fCoolTime )
		{
			m_bReady = true;
			SetButtonState();
		}
	}

	public void UpdateLifeTime( float fTime )
	{
		if( m_kOwner.m_ePSkillID == PowerSkillID.None ) return;

		// With a zero life time, only actions that call SkillEnd themselves end the skill.
		if( m_bActive == false || m_fLifeTime == 0f ) return;

		m_fElapsedLife += fTime;
		// Life 5 with one-second ticks ends on the sixth tick, since 5 is not greater than 5.
		if( m_fElapsedLife > m_fLifeTime )
		{
			SkillEnd();
		}
	}

	public float GetCoolRatio()
	{
		if( m_kOwner.IsDead() ) return 0f;
		
		// Reads 0 right after SkillStart and rises until ready; a dead owner always reads 0.
		float fAmount = m_fElapsedCool / m_fCoolTime;
		return fAmount;
	}

	void SetButtonState()
	{
		// The icon needs a child named ready, shown exactly when the skill is ready.
		GameObject kIconCool = m_kSkillIcon.transform.Find("ready").gameObject;
		kIconCool.SetActive(m_bReady);
	}

	public void ResetCoolTime()
	{
		// Takes off the cooldown divided by the ally count minus one, clamped at 0: cooldown 30
		// with 4 allies removes 10. Readiness is cleared even if it was set, so an ally at 30.5
		// drops to 20.5 and waits again.
		m_fElapsedCool -= m_fCoolTime / (m_kOwner.allies.Count - 1);
		if( m_fElapsedCool < 0f ) m_fElapsedCool = 0f;
		
		m_bReady = false;
		SetButtonState();
	}

	public float GetVengeance()
	{	
		// Pays out only after the skill has ended and a tally remains, and only once, since the
		// tally is cleared before returning.
		if( m_kOwner.m_ePSkillID == PowerSkillID.None || m_bActive || m_fBuffAmount == 0f ) return 0f;

		if( string.IsNullOrEmpty(m_strEffectTarget) == false && m_kOwner.m_ePSkillID != PowerSkillID.Thunder )
		{		
			Vector3 vecEnd = Vector3.zero;
			if( m_eActivePos == PowerSkillInfo.ActivePos.Center )
			{
				vecEnd = m_kOwner.targetUnit.GetComponent<CapsuleCollider>().center;
			}
			else if( m_eActivePos == PowerSkillInfo.ActivePos.Head )
			{
				vecEnd.y = m_kOwner.targetUnit.GetComponent<CapsuleCollider>().height;
			}
			
			string strPrefab = "Prefabs/Effects/power skill/" + m_strEffectTarget;
			ParticleHelper.StartParticleEffect(m_kOwner.targetUnit.transform, strPrefab, vecEnd );
		}

		// A tally of 300 with 0.5 returns 150.
		float fResult = m_fBuffAmount * m_fAmount;
		m_fBuffAmount = 0f;
		return fResult;
	}
}
