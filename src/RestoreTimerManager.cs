/// <summary>
/// Each update, walks the player's stage restore list and raises a stage's current HP by 1 each
/// time more than 60 seconds of frame time accumulate, as long as the entry's remaining time is
/// positive and HP is below 10. Entries whose remaining time has run out are removed; the stage UI
/// is then rebuilt and two tax flags are cleared.
/// </summary>
public class RestoreTimerManager
{
    public RestoreTimerManager()
    {
    }
    public void Init()
    {
    }
    public void OnUpdate(float deltaTime)//Restore_List 를 체크해서 체력을 회복시키는 부분
    {
        for (int i = 0; i < PlayerData.instance.RestoreStage_List.Count; i++)
        {
            float restoreTime = PlayerData.instance.RestoreStage_List[i].GetRemainTime();

            
            if (restoreTime > 0f)
            {
                //회복량 최대치(10)을 채울때까지만 체력 회복
                if (PlayerData.instance.StageCurrentHP[(int)PlayerData.instance.RestoreStage_List[i].stageID]  < 10f)
                {
                    //회복은 60초마다 1의 내구도를 회복 시킴
                    PlayerData.instance.RestoreStage_List[i].Deltaseconds += deltaTime;
                    if (PlayerData.instance.RestoreStage_List[i].Deltaseconds > 60f)
                    {
                        PlayerData.instance.StageCurrentHP[(int)PlayerData.instance.RestoreStage_List[i].stageID] += 1;
                        
                        // Resetting to 0 instead of subtracting 60 drops the overshoot, so each
                        // point takes slightly more than 60 seconds.
                        PlayerData.instance.RestoreStage_List[i].Deltaseconds = 0;
                        PlayerData.instance.Rebuild_StageUI(PlayerData.instance.RestoreStage_List[i].stageID);
                    }
                    //회복 시간도 연장
                    PlayerData.instance.RestoreStage_List[i].SumRemainTime(deltaTime);

                }               
            }
            else
            {
                //회복리스트에서 지우기
                StageID id = PlayerData.instance.RestoreStage_List[i].stageID;
                PlayerData.instance.RestoreStage_List.RemoveAt(i);
                // Stepping back keeps the element that shifted into slot i from being skipped.
                i--;

                PlayerData.instance.Rebuild_StageUI(id);
                PlayerData.instance.TaxCheck = false;
                PlayerData.instance.CollectTaxCheck = false;
            }
        }
    }
}
