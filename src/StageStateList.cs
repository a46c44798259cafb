/*
 * Serializable snapshot of one stage: its state, attacker name and start time, each set by the
 * constructor from the matching argument.
 */
using System;
using UnityEngine;

/// <summary>
/// 각 스테이지의 상태에 대한 데이터
/// </summary>
[Serializable]
public class StageStateList
{
    public StageID stageID = StageID.Start;
    public StageState stageState;
    public string attackerName;
    public float startTime;

    public StageStateList(StageID _stageID, StageState _state, string _attacker, float _time)
    {
        stageID = _stageID;
        stageState = _state;
        attackerName = _attacker;
        startTime = _time;
    }
}
