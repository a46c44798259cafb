using UnityEngine;

/// <summary>
/// Delayed knockback spawned by Hurricane_Skill; after timer seconds it pushes back all living
/// enemies of the owner once.
/// </summary>
public class Hurricane_Logic : MonoBehaviour
{
	[System.NonSerialized]
	public BaseUnit ownerUnit;						//Owner of the skill, so when dead we can remove delegate
	public float timer = 1.5f;
	public float knockbackDistance = 3;
	
	/// <summary>
	/// Assigns self to skill update event
	/// </summary>
    public void Awake()
    {
		// ownerUnit is null when Unity calls Awake, so the skill calls it again after setting
		// ownerUnit.
		if(ownerUnit != null)
		{
			Debug.Log("Hurricane_Logic Assign");
			
			ownerUnit.SkillUpdate_Delegate += SkillUpdate;
		}
    }

	/// <summary>
	/// Remove from skill update event
	/// </summary>
	void OnDestroy()
	{
		if(ownerUnit != null)
		{
			Debug.Log("Hurricane_Logic UnAssign");
			
			ownerUnit.SkillUpdate_Delegate -= SkillUpdate;
		}
	}
	
	/// <summary>
	/// Once timer is up, do the thing to all units not on our team
	/// </summary>
	/// <param name="_deltatime"></param>
	void SkillUpdate(float _deltatime)
	{
		if(ownerUnit != null)
		{
			timer -= _deltatime;

			if(timer <= 0)
			{
				foreach(BaseUnit units in ownerUnit.enemies)
				{
					if(units.unitState == EUnitState.US_DEAD)
					{
						continue;
					}
					else
					{
						units.Knockback(knockbackDistance);
					}
				}
				// Calling OnDestroy directly only unhooks the update, so the knockback fires once
				// while the object remains.
				timer = 3;
				OnDestroy ();
			}
		}
	}
}
