/*
 * Defender-class mobile unit whose Awake makes the attack clip play once rather than repeat.
 */
using UnityEngine;

public class Defender : MobileUnit
{
	public Defender()
	{
		unitID = EUnitID.C_DEFENDER;
		unitClass = EUnitClass.UC_DEFENDER;
		spawnClass = unitClass;
	}

	public override void Awake()
	{
		base.Awake();
		base.animation["attack"].wrapMode = WrapMode.Once;
	}
}
