/*
 * Serializable pair of a stage and its leftover seconds, defaulting to zero.
 */
using UnityEngine;
using System;

[Serializable]
public class AutoRestoreData
{
    public StageID stageID = StageID.Start;
    public float Deltaseconds = 0;

    public AutoRestoreData(StageID _stageID)
    {
        stageID = _stageID;
    }
}
