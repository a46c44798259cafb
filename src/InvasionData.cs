using System;
using System.Collections.Generic;

/// <summary>
/// Holds one stage's invasion: the attacker, the defending party and its guardian, and timing
/// fields. Field initializers give defaults when a constructor argument is not set.
/// </summary>
[Serializable]
public class InvasionData
{
    /// <summary>
    /// 제물 스테이지.
    /// </summary>
    public StageID stageID = StageID.Start;

    /// <summary>
    /// 공격자 이름.
    /// </summary>
    public string AttackerName = "Enemy Player";

    /// <summary>
    /// 스테이지 상태.
    /// </summary>
    public StageState stageState;

    /// <summary>
    /// 시작 시간.
    /// </summary>
    public float startTime = 0;

    /// <summary>
    /// 방어측 파티원 리스트.
    /// </summary>
    public List<CharactorUI> party = new List<CharactorUI>();

    /// <summary>
    /// 플레이어(공격자) 리그 아이템 리스트.
    /// </summary>
    public List<LeagueItem> oppLeagueItem = new List<LeagueItem>();

    /// <summary>
    /// 시간(초).
    /// </summary>
    public float Seconds = 0;

    /// <summary>
    /// 딜레이 시간.
    /// </summary>
    public float Deltaseconds = 0;

    /// <summary>
    /// 가디언 사신의 아이디.
    /// </summary>
    public GuardianID PartyGuardianID;

	/// <summary>
	/// 가디언 사신 레벨.
	/// </summary>
	public int PartyGuardian_Lev = 0;

    /// <summary>
    /// 생성자.
    /// </summary>
    /// <param name="_stageID">제물 스테이지</param>
    /// <param name="_attackerName">공격자 이름</param>
    public InvasionData(StageID _stageID, string _attackerName)
    {
        // Only stage and attacker are set here; party and league items start as empty lists, never
        // null.
        stageID = _stageID;
        AttackerName = _attackerName;
    }

    /// <summary>
    /// 파티 설정.
    /// </summary>
    /// <param name="_party">파티 리스트</param>
    public void SetParty(List<CharactorUI> _party)
    {
        // Copies the list, so later adds or removes on the caller's list do not change this party;
        // the CharactorUI objects themselves are shared.
        party = new List<CharactorUI>(_party);
    }
}
