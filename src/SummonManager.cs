/*
 * Drives one in-battle summon button. Set hides the button, stores the ID and calls Rebuild, which
 * decides visibility, clickability and the icon sprite for each summon ID. UseOnClick fires only
 * during combat and while buse is false. Potion heals living team-1 units, Thunder kills living
 * team-2 units, spawns an effect and queues a camera shake, and Miracle only marks itself used.
 * OnUpdate, fed a time delta by its caller, advances the cooldown fill and the shake timer.
 * Together with the collider, buse blocks reuse until the cooldown clears it.
 */
using UnityEngine;

public class SummonManager : MonoBehaviour {

	public BattleMain battleMain;
	public UISprite icon;
    public BoxCollider icon_collider;
	public UISprite block;
	public UISprite Frame;
	
	public SummonID summonID;
	
	/// <summary>
	/// Time left on the cooldown; OnUpdate counts it down and shows the remaining fraction on
	/// block, while cooldown is the full length it is divided by.
	/// </summary>
	public float cooldown_delta;
	public float cooldown;
	/// <summary>
	/// True means the button cannot fire: it is set after use and for the hidden IDs, and cleared
	/// when a cooldown runs out.
	/// </summary>
	public bool buse;
	
	public GameObject EffectPos;

	/// <summary>
	/// How long a Thunder camera-shake entry stays queued, in the same units as the delta given to
	/// OnUpdate.
	/// </summary>
	private float shaketime = 1.5f;
	/// <summary>
	/// Time left before the queued shake entry is removed; zero means none is pending.
	/// </summary>
	public float shaketime_delta;

    public void Set(SummonID _summonID)
    {
        icon_collider.enabled = false;
        icon.alpha = 0f;
        block.alpha = 0f;
        Frame.alpha = 0f;
		
		buse = false;
        summonID = _summonID;
		
        Rebuild();
		
    }
	
	/// <summary>
	/// None, Friend and the three dragons end up hidden, unclickable and flagged used, so
	/// UseOnClick ignores them. Potion and Thunder are shown with an empty block and a live
	/// collider. Miracle is shown, but its collider stays off.
	/// </summary>
	public void Rebuild()
	{
		if(summonID == SummonID.None)
        {
            icon_collider.enabled = false;
            icon.alpha = 0f;
            block.alpha = 0f;
            Frame.alpha = 0f;
			
			buse = true;
        }
        else if(summonID == SummonID.Friend)
        {
            icon_collider.enabled = false;
            icon.alpha = 0f;
            block.alpha = 0f;
            Frame.alpha = 0f;
			
			buse = true;
        }
        else if(summonID == SummonID.Dragon_1)
        {
            icon_collider.enabled = false;
            icon.alpha = 0f;
            block.alpha = 0f;
            Frame.alpha = 0f;
			
			buse = true;
        }
        else if(summonID == SummonID.Dragon_2)
        {
            icon_collider.enabled = false;
            icon.alpha = 0f;
            block.alpha = 0f;
            Frame.alpha = 0f;
			
			buse = true;
        }
        else if(summonID == SummonID.Dragon_3)
        {
            icon_collider.enabled = false;
            icon.alpha = 0f;
            block.alpha = 0f;
            Frame.alpha = 0f;
			
			buse = true;
        }
        else if(summonID == SummonID.Potion)
        {
            icon_collider.enabled = true;
            icon.alpha = 1f;
            icon.spriteName = "summon_"+summonID.ToString();
            block.alpha = 1f;
            Frame.alpha = 1f;
            block.fillAmount = 0f;
            buse = false;
        }
        else if(summonID == SummonID.Miracle)
        {
            icon_collider.enabled = false;
            icon.alpha = 1f;
            icon.spriteName = "summon_"+summonID.ToString();
            block.alpha = 1f;
            Frame.alpha = 1f;
            block.fillAmount = 0f;
            buse = false;
        }
        else if(summonID == SummonID.Thunder)
        {
            icon_collider.enabled = true;
            icon.alpha = 1f;
            icon.spriteName = "summon_"+summonID.ToString();
            block.alpha = 1f;
            Frame.alpha = 1f;
            block.fillAmount = 0f;
            buse = false;
        }
		
		
	}
	
	public void OnUpdate (float _deltatime) 
    {
        // The fill is taken before subtracting, so with cooldown 10 and 4 left the block shows 0.4
        // this call. The collider is switched off on every call while cooling.
        if(cooldown_delta > 0f)
		{
			icon_collider.enabled = false;
			block.fillAmount = (float)cooldown_delta / (float)cooldown;
			cooldown_delta -= _deltatime;

			// Once the timer crosses zero it is clamped to 0, the block is emptied and the button
			// is usable again.
			if(cooldown_delta <= 0f)
			{
				cooldown_delta = 0f;
				block.fillAmount = 0f;
				icon_collider.enabled = true;

				buse = false;
			}
		}
		
        // When the shake time ends, one entry is removed from the front of the camera's shake
        // list, balancing the single entry Thunder adds.
        if(shaketime_delta > 0f)
            {
                shaketime_delta -= _deltatime;
                if(shaketime_delta <= 0f)
                {
                    shaketime_delta = 0f;
                    if(battleMain.clCamera.cameraBigShakeList.Count > 0)
                    {
                        battleMain.clCamera.cameraBigShakeList.RemoveAt(0);
                    }
                }
            }
		
	}
	
	public void UseOnClick()
    {
        // Clicks outside combat, or on a summon already used or hidden, do nothing.
        if(battleMain.BATTLESTATE == EBattleState.BS_COMBAT)
        {
            if(buse == false)
            {
                if(summonID == SummonID.None)
                {
                }
                else if(summonID == SummonID.Friend)
                {
                }
                else if(summonID == SummonID.Dragon_1)
                {
                }
                else if(summonID == SummonID.Dragon_2)
                {
                }
                else if(summonID == SummonID.Dragon_3)
                {
                }
                else if(summonID == SummonID.Potion)
                {
                    icon_collider.enabled = false;
                    block.fillAmount = 1f;

                    buse = true;

                    foreach(BaseUnit _mem in battleMain.team1Units)
                    {
                        if(_mem.unitState != EUnitState.US_DEAD)
                        {
                            // Heal by 30 and then clamp, so a unit at 90 of 100 ends at 100, not
                            // 120; the heal particle plays even on units already at full health.
                            _mem.hitPoints += 30f;

                            ParticleHelper.StartParticleEffect(_mem.transform, "Prefabs/Effects/healer/heal", Vector3.zero);

                            if(_mem.hitPoints >= _mem.maxHitPoints)
                            {
                                _mem.hitPoints = _mem.maxHitPoints;
                            }
                        }
                    }

                }
                else if(summonID == SummonID.Miracle)
                {
                    icon_collider.enabled = false;
                    block.fillAmount = 1f;

                    buse = true;
                }
                else if(summonID == SummonID.Thunder)
                {
                    icon_collider.enabled = false;
                    block.fillAmount = 1f;

                    buse = true;
					foreach(BaseUnit _mem in battleMain.team2Units)
                    {
                        if(_mem.unitState != EUnitState.US_DEAD)
                        {
                            // Each living enemy takes pure damage equal to its own maximum hit
                            // points.
                            _mem.TakeDamage(_mem.maxHitPoints, null, EDamageType.DT_PURE);
                        }
                    }
					
					string path = "Prefabs/Units/mercenary/indra";
					GameObject prefab = (GameObject) Resources.Load(path);
			        // If the prefab fails to load, the damage and the shake still happen, just
			        // without the effect.
			        if (prefab != null)
			        {
						GameObject go = NGUITools.AddChild(EffectPos, prefab);

            			UIAnchor_GuardianSkillEffect _uIAnchor_GuardianSkill = go.GetComponent<UIAnchor_GuardianSkillEffect>();
                        _uIAnchor_GuardianSkill.side = UIAnchor_GuardianSkillEffect.Side.Center;
			        }
					
					// Queue one shake and start the timer that OnUpdate uses to remove it again.
					battleMain.clCamera.cameraBigShakeList.Add(true);
					shaketime_delta = shaketime;
                }
            }
        }	
    }
}
