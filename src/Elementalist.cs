/*
 * Ranged elementalist-class unit that sets the wrap modes of its dancing and run clips, frees the
 * wand skill when that skill's animation ends, and stops its audio before running the base death
 * handling.
 */
using UnityEngine;

public class Elementalist : RangedBaseUnit
{
	public Elementalist()
	{
		unitID = EUnitID.C_ELEMENTALIST;
		unitClass = EUnitClass.UC_ELEMENTALIST;
		spawnClass = unitClass;
	}

	public override void Awake()
	{
		base.Awake();
		base.animation["dancing"].wrapMode = WrapMode.Once;
		base.animation["run"].wrapMode = WrapMode.Loop;
	}

	public override void AnimEventAnimEnd(int param)
	{
		base.AnimEventAnimEnd(param);
		// The base handler has already run by this point, so a missing skill only skips the
		// wand-specific reset and logs a message.
		if (currentSkill == null)
		{
			Debug.Log("[ELEMENTALIST] AnimventAnimEnd - currentSkill is null");
			return;
		}
		if (currentSkill.SKILLID == ESkillID.SI_WAND)
		{
			currentSkill.bPlayingAnimation = false;
			checkTargetRange = true;
		}
	}

	public override void OnDeath(BaseUnit attacker)
	{
		base.gameObject.audio.Stop();
		base.OnDeath(attacker);
	}
}
