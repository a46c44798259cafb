using UnityEngine;

/// <summary>
/// The state icon ("01 - Stateicon") of one party slot on the main menu. The party is read from the
/// parent's name (MainSlot = 0, Sub1Slot = 1 … Sub4Slot = 4); the icon shows the party's work and
/// the lock shows while the slot is not bought.
/// </summary>
public class PartyStateSlot : MonoBehaviour
{
	public PartyWorkimage workimage;
	public GameObject lockObj;

	int PartyIndex()
	{
		switch (transform.parent.name)
		{
			case "MainSlot":	return 0;
			case "Sub1Slot":	return 1;
			case "Sub2Slot":	return 2;
			case "Sub3Slot":	return 3;
			case "Sub4Slot":	return 4;
		}
		return -1;
	}

	/// <summary>
	/// A slot is locked from the first false entry of PartySlotLock on, as in Main.CheckPartySlotLock.
	/// </summary>
	public void Rebuild()
	{
		int idx = PartyIndex();
		bool locked = false;
		for (int i = 0; i < PlayerData.instance.PartySlotLock.Count && i <= idx; i++)
		{
			if (PlayerData.instance.PartySlotLock[i] == false)
				locked = true;
		}
		if (lockObj != null)
			lockObj.SetActive(locked);

		ApplyState();
	}

	public void ApplyState()
	{
		int idx = PartyIndex();
		if (workimage != null && idx >= 0 && idx < PlayerData.instance.PartyslotStat.Count)
		{
			workimage.Set((PartyState)PlayerData.instance.PartyslotStat[idx]);
		}
	}
}
