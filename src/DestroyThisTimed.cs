using UnityEngine;

/// <summary>
/// Ends an effect destroyTime seconds after Init. An effect lent by the ObjectFactory pool
/// (objType EOT_EFFECT, objID its EEffectID) goes back to the pool; any other object is destroyed.
/// The battle speed buttons scale the countdown and pause stops it.
/// </summary>
public class DestroyThisTimed : MonoBehaviour
{
	public float destroyTime = 1f;

	[System.NonSerialized]
	public EObjType objType = EObjType.EOT_NOTSET;
	[System.NonSerialized]
	public int objID;

	float elapsed = 0f;
	float speed = 1f;
	float speedBeforePause = 1f;

	public void Init()
	{
		elapsed = 0f;
	}

	public void OnPause()
	{
		if (speed > 0f)
			speedBeforePause = speed;
		speed = 0f;
	}

	public void OnResume()
	{
		speed = speedBeforePause;
	}

	public void OnOriginFast()	{ SetSpeed(1f); }
	public void OnHalfFast()	{ SetSpeed(0.5f); }
	public void OnDoubleFast()	{ SetSpeed(2f); }
	public void OnQuarterFast()	{ SetSpeed(0.25f); }

	void SetSpeed(float _speed)
	{
		speedBeforePause = _speed;
		// A speed change while paused applies on resume.
		if (speed > 0f)
			speed = _speed;
	}

	void Update()
	{
		elapsed += Time.deltaTime * speed;
		if (elapsed < destroyTime)
			return;

		elapsed = 0f;
		if (objType == EObjType.EOT_EFFECT)
		{
			GameObject go = gameObject;
			if (GameMain.instance != null)
				GameMain.instance.OBJFACTORY.ReturnEffect((EEffectID)objID, ref go);
			else
				GameObject.Find("BattleManager").GetComponent<BattleMain>().OBJFACTORY.ReturnEffect((EEffectID)objID, ref go);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
