/// <summary>
/// A ranged base attack that applies a Silence debuff on hit instead of dealing damage. Fire resets
/// the cooldown and hands the shot to the base Fire. GiveDamage then builds the debuff from a
/// prefab, unless the target is debuff-immune or one of the listed act or dungeon bosses; in that
/// case it shows IMMUNE text. GiveDamage always returns 0.
/// </summary>
public class Silence_Skill : RangedAttackSkillBase
{
	public UnityEngine.GameObject silenceEffect_Obj = null;
	
	public Silence_Skill() 
	{
	    skillID = ESkillID.SI_SILENCE;
	    skillType = ESkillType.ST_BASEATTACK;
		damageType = EDamageType.DT_RANGE;
		shotType = EShotType.ST_STRAIGHT;
	}
	
	public override float Fire(BaseUnit targetUnit)
	{
		// The cooldown resets before the base Fire runs, so the skill is spent even if the shot
		// goes nowhere.
		bSkillReady = false;
		timer = cooldown;
		return base.Fire(targetUnit);
	}
	
	public override float GiveDamage(BaseUnit targetUnit)
	{
		// Create debuff
		if ( (targetUnit.bDebuffImmune == false) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_1 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_1) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_2 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_2) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_3 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_3) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_4 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_4) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_5 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_5) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_6 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_6) && 
			(targetUnit.unitID != EUnitID.C_Act_Boss_7 && targetUnit.unitID != EUnitID.C_Dungeon_Boss_7))
		{
			// The prefab at this Resources path must carry a Silence_Debuff component. The target
			// becomes the debuff owner, the skill owner its caster, and silenceEffect_Obj is
			// passed on as the visual effect.
			Silence_Debuff newDebuff = ( UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Prefabs/Debuffs/Silence_Debuff")) as UnityEngine.GameObject).GetComponent<Silence_Debuff>();
			newDebuff.SetDebuffOwner(targetUnit);
			newDebuff.SetDebuffCaster(skillOwner);
			newDebuff.SetSilenceEffect(silenceEffect_Obj);
			newDebuff.Activate();			
		}else {
			targetUnit.battleMain.CreateInGameText( targetUnit.gameObject, UITEXTTYPE.IMMUNE );
		}
		return 0.0f;
	}
}
