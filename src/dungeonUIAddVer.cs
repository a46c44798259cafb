/*
 * Gives a land-dungeon button its DungeonID from the position of its object name in
 * LAND_DUNGEON_ARRAY. If the object has no UIButtonMessage, it adds one that sends
 * LandDungeonClick to DungeonManager.
 */
using UnityEngine;

public class dungeonUIAddVer : MonoBehaviour
{
	public DungeonID m_Dungeon_idx = DungeonID.Start;

	void Start()
	{
		for(int i = 0; i < CONSTANT.LAND_DUNGEON_ARRAY.Length; i++)
		{
			if(this.gameObject.name == CONSTANT.LAND_DUNGEON_ARRAY[i])
			{
				// IDs are one-based, so the first array entry gives DungeonID 1; with no match the
				// value stays Start.
				m_Dungeon_idx = (DungeonID)( i + 1 );
			}
		}

		if(this.gameObject.GetComponent<UIButtonMessage>() == null)
		{
			UIButtonMessage tmp = this.gameObject.AddComponent<UIButtonMessage>() as UIButtonMessage;
			tmp.target = GameObject.Find("DungeonManager");
			tmp.functionName = "LandDungeonClick";
		}

	}

	public DungeonID GetDungeonID
	{
		get { return m_Dungeon_idx ; }
	}
}
