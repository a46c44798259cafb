/*
 * Goliath-class mobile unit whose Awake makes the attack clip play once rather than repeat.
 */
using UnityEngine;

public class Goliath : MobileUnit
{
	public Goliath()
	{
		unitID = EUnitID.C_GOLIATH;
		unitClass = EUnitClass.UC_GOLIATH;
		spawnClass = unitClass;
	}

	public override void Awake()
	{
		base.Awake();
		base.animation["attack"].wrapMode = WrapMode.Once;
	}
}
