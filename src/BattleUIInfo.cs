/*
 * Stores each team's max and current health. Each health ratio is recomputed as current over max
 * whenever it is read, and the result is cached in a field. The initial ratio of 1 is never
 * returned, because every read overwrites it.
 */
using UnityEngine;

public class BattleUIInfo
{
    private float _team1MaxHealth          = 0f;
    private float _team2MaxHealth          = 0f;

    private float _team1Health             = 0f;
    private float _team2Health             = 0f;

    private float _team1HealthRatio        = 1f;
    private float _team2HealthRatio        = 1f;

    public float Team1MaxHealth
    {
        get { return _team1MaxHealth; }
        set { _team1MaxHealth = value; }
    }

    public float Team2MaxHealth
    {
        get { return _team2MaxHealth; }
        set { _team2MaxHealth = value; }
    }

    public float Team1Health
    {
        get { return _team1Health; }
        set { _team1Health = value; }
    }

    public float Team2Health
    {
        get { return _team2Health; }
        set { _team2Health = value; }
    }

    public float Team1HealthRatio
    {
        // For example, 300 current over 1200 max gives 0.25. A max of 0 gives NaN or infinity, and
        // values are not clamped to [0, 1].
        get { _team1HealthRatio = _team1Health/ _team1MaxHealth; return _team1HealthRatio; }
    }

    public float Team2HealthRatio
    {
        get { _team2HealthRatio = _team2Health / _team2MaxHealth; return _team2HealthRatio; }
    }
}
