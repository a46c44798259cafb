/*
 * Hides the owner while active. It marks the owner unseen, swaps its renderer to an alpha shader
 * at half opacity, makes living enemies that target it lose that target, and raises its move speed
 * by 4. DeActivate restores visibility, the normal shader and the speed.
 */
using UnityEngine;

public class Stealth_Buff : BuffBase
{
	private Renderer rend;
	public Shader normalShader, alphaShader;

	public Stealth_Buff() : base()
	{
		buffID = EBuffID.BI_STEALTH;
	}

	public override void AssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate += BuffUpdate;
		buffOwner.buffsApplied.Add (this);

		// The renderer is cached here, so AssignEvents must run before Activate touches rend.
		rend = buffOwner.myRendForStealth;
	}

	public override void UnAssignEvents ()
	{
		buffOwner.BuffUpdate_Delegate -= BuffUpdate;
		buffOwner.buffsApplied.Remove (this);
	}
	
	public override void Activate ()
	{
		AssignEvents ();
		bActive = true;

		buffOwner.bCanBeSeen = false;
		rend.material.shader = alphaShader;
		rend.material.SetColor("_Color", new Color(1, 1, 1, 0.5f));


		foreach (BaseUnit enemyUnit in buffOwner.enemies)
		{
			if (enemyUnit.unitState == EUnitState.US_DEAD)
			{
				continue;
			}

			// EVT_TARGET_LOST goes only to enemies whose current target is the owner; dead enemies
			// are skipped above.
			if (enemyUnit.targetUnit == buffOwner)
			{
				enemyUnit.controller.SendEvent(EEventType.EVT_TARGET_LOST, EventArgs.none);
			}
		}

		Add_BuffIcon();

		buffOwner.moveSpeed += 4.0f;
		Debug.Log("StealthBuff + 4");
		// The scaled speed is recomputed from moveSpeed rather than adjusted, so any other change
		// made directly to moveSpeed_SCALED is overwritten here.
		buffOwner.moveSpeed_SCALED = buffOwner.moveSpeed * ClGlobal.ScaleFactor;
	}

	public override void DeActivate ()
	{
		UnAssignEvents ();

		buffOwner.bCanBeSeen = true;

		bActive = false;

		rend.material.shader = normalShader;

		Remove_BuffIcon ();

		buffOwner.moveSpeed -= 4.0f;
		Debug.Log("StealthBuff - 4");
		buffOwner.moveSpeed_SCALED = buffOwner.moveSpeed * ClGlobal.ScaleFactor;
	}
	
	public override void Destroy ()
	{
		DeActivate ();
		Destroy (gameObject);
	}
}
