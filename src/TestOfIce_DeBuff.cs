/*
 * Slows the owner's moveSpeed_SCALED with the DI_TESTOFICE id. Set_Level applies the slow at once
 * and needs the owner set first. UnAssignEvents adds the stored amount back, so both DeActivate
 * and Destroy restore speed. A lifeTime of -1 stops DebuffUpdate from doing anything, so the
 * debuff never expires by itself. The default of 0 ends it on the first active update.
 */
using UnityEngine;

public class TestOfIce_DeBuff : DebuffBase {
	public UnityEngine.GameObject Effect_Obj;
	
	private float MoveSpeedSubed;
	
	private bool				bActive = false;
	private float				elapsedTime = 0f;
	
	public float				lifeTime = 0f;
	
	private Vector3				effectPos = Vector3.zero;

	private GameObject 			effect;	
	
	public TestOfIce_DeBuff()
	{
		debuffID = EDebuffID.DI_TESTOFICE;
	}
	public override void AssignEvents()
	{
		debuffOwner.DebuffUpdate_Delegate += DebuffUpdate;
		debuffOwner.debuffsApplied.Add(this);
	}
	public void Set_Level(int lev)
	{
		// The slow is 5% per level of the current scaled speed. For example, level 3 on a speed of
		// 10 takes off 1.5, leaving 8.5. MoveSpeedSubed holds only the latest value, so only that
		// amount is restored.
		MoveSpeedSubed = debuffOwner.moveSpeed_SCALED*(0.05f*lev);
		
		Debug.Log("TestOfIce_DeBuff("+lev+") - ATK : before("+debuffOwner.moveSpeed_SCALED+") after("+(debuffOwner.moveSpeed_SCALED - MoveSpeedSubed)+")");
		
		debuffOwner.moveSpeed_SCALED -= MoveSpeedSubed;
	}
	public override void UnAssignEvents()
	{
		// Speed is restored here rather than in DeActivate, so anything calling UnAssignEvents
		// also undoes the slow.
		debuffOwner.moveSpeed_SCALED += MoveSpeedSubed;
		
		debuffOwner.DebuffUpdate_Delegate -= DebuffUpdate;
		debuffOwner.debuffsApplied.Remove(this);
	}
	public override void Activate()
	{
		AssignEvents();
		
		if(Effect_Obj != null)
		{
			effect = Instantiate(Effect_Obj) as GameObject;
			// Set before parenting, so the effect lands at the owner's local x and z, at half unit
			// height in world space, and reparenting keeps that.
			effectPos = debuffOwner.transform.localPosition;
			effectPos.y = debuffOwner.unitHeight*0.5f;
			effect.transform.localPosition = effectPos;
 			effect.transform.parent = debuffOwner.transform;
		}
		bActive = true;

		Add_DeBuffIcon();
	}
	public override void DeActivate()
	{
		UnAssignEvents();
		bActive = false;

        Remove_DeBuffIcon();
	}
	public override void Destroy()
	{
		DeActivate();
		if(effect != null)Destroy(effect);
        Destroy(this.gameObject);
	}
	public override void DebuffUpdate(float dTime)
	{
		// The -1 sentinel skips the whole update, including any pending bDestroy.
		if(lifeTime == -1.0f) return;
		
		if(bDestroy)
		{
			Destroy();
		}
		
		if(bActive)
		{
			elapsedTime+=dTime;
			
			// Once elapsed time reaches lifeTime, bDestroy is set, and Destroy runs on the next
			// update call.
			if(elapsedTime >= lifeTime)
			{
				bActive = false;
				bDestroy = true;
			}
		}
	}
}
