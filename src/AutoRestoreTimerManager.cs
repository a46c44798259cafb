/*
 * Heals damaged stages by one HP per minute while no restore or invasion is running on them. Each
 * update walks StageCurrentHP by index, treating the index as a StageID, and creates, advances or
 * removes that stage's timer entry in PlayerData's AutoRestoreStage_List.
 */
using UnityEngine;

public class AutoRestoreTimerManager
{		
	public AutoRestoreTimerManager()
	{
		
	}
	public void Init()
	{
	}
	public void OnUpdate( float deltaTime )
	{	
		for(int i = 0; i < PlayerData.instance.StageCurrentHP.Count; i++)
		{		
			// Only HP 1 through 9 regenerates; stages at 0 or at 10 and above fall to the else
			// branch, which drops their timer.
			if(PlayerData.instance.StageCurrentHP[i] >= 1 && PlayerData.instance.StageCurrentHP[i] < 10)
			{
				bool IsRestoring = false;
				bool IsInvading = false;
				foreach(var restoredata in PlayerData.instance.RestoreStage_List)
				{
					if((int)restoredata.stageID == i)
					{
						IsRestoring = true;
					}
				}
				foreach(var invationdata in PlayerData.instance.InvasionStage_List)
				{
					if((int)invationdata.stageID == i)
					{
						IsInvading = true;
					}
				}
				// A restore or invasion on the stage suspends regeneration and discards
				// accumulated time.
				if(IsRestoring == false && IsInvading == false)
				{
					bool IsAutoRestoring = false;
					for(int j = 0; j < PlayerData.instance.AutoRestoreStage_List.Count; j++)
					{
						if((int)PlayerData.instance.AutoRestoreStage_List[j].stageID == i)
						{
							PlayerData.instance.AutoRestoreStage_List[j].Deltaseconds += deltaTime;
							// Excess time is not carried over: 61.5 accumulated seconds grants one
							// HP and restarts from 0; from HP 7, three such ticks reach 10 and the
							// entry is removed.
							if(PlayerData.instance.AutoRestoreStage_List[j].Deltaseconds > 60)
							{
								PlayerData.instance.AutoRestoreStage_List[j].Deltaseconds = 0;
								PlayerData.instance.StageCurrentHP[i] += 1;
								if(PlayerData.instance.StageCurrentHP[i] == 10)
								{
									PlayerData.instance.AutoRestoreStage_List.RemoveAt(j);
								}
								PlayerData.instance.Rebuild_StageUI((StageID)i);
							}
							IsAutoRestoring = true;
						}
					}
					// A newly eligible stage gets a fresh entry, and this frame's delta is not
					// added to it.
					if(IsAutoRestoring == false)
					{
						AutoRestoreData autoRestoreData = new AutoRestoreData((StageID)i);
						PlayerData.instance.AutoRestoreStage_List.Add(autoRestoreData);
					}				
				}
				else
				{
					for(int j = 0; j < PlayerData.instance.AutoRestoreStage_List.Count; j++)
					{
						if((int)PlayerData.instance.AutoRestoreStage_List[j].stageID == i)
						{						
							PlayerData.instance.AutoRestoreStage_List.RemoveAt(j);				
						}
					}
				}
			}
			else
			{
				for(int j = 0; j < PlayerData.instance.AutoRestoreStage_List.Count; j++)
				{
					if((int)PlayerData.instance.AutoRestoreStage_List[j].stageID == i)
					{					
						PlayerData.instance.AutoRestoreStage_List.RemoveAt(j);				
					}
				}	
			}
		}
	}
}
