/*
 * Picks respawn spots and sets up team units for BattleMain. FindEmptyRespawnTile walks a fixed
 * list of named scene markers for the unit's team and returns the position of the first marker
 * whose small tile IsTileBlocked reports as free, or Vector3.zero when there is none.
 * SetPartyPositionOffsets nudges each given unit's local x and z by a small random amount.
 * SetTeam1AI and SetTeam2AI hand every unit in team1Units or team2Units to SetUnitAI.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class BattleMain : MonoBehaviour {
    /// <summary>
    /// Markers are tried in a fixed order: Goliath first, then the 1 and 2 markers of Knight,
    /// Spearman, Defender, Swordsman, Archer, Rogue, Elementalist and Mage, 17 in all. The first
    /// free one wins, so earlier markers fill up first.
    /// </summary>
    public Vector3 FindEmptyRespawnTile(BaseUnit unit) {
        string _team;
        Vector3 _pos = Vector3.zero;
        bool _tileOccupied = true;

        // The team text becomes part of each marker name, so TT_TEAM2 looks up NC_Team2_Goliath.
        // Any other team type leaves the team part out of the name.
        if (unit.teamType == ETeamType.TT_TEAM1) {
            _team = "Team1";
        } else if (unit.teamType == ETeamType.TT_TEAM2) {
            _team = "Team2";
        } else {
            _team = string.Empty;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Goliath").transform.position;
        // The marker's world x and z are turned into small-tile indices so the check uses the same
        // grid as IsTileBlocked. The y value plays no part.
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Knight1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Knight2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Spearman1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Spearman2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Defender1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Defender2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Swordsman1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Swordsman2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Archer1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Archer2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Rogue1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Rogue2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Elementalist1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Elementalist2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Mage1").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        _pos = GameObject.Find ("NC_" + _team + "_Mage2").transform.position;
        _tileOccupied = this.IsTileBlocked (GetSmallTileXIndex (_pos.x), GetSmallTileZIndex (_pos.z));

        if (!_tileOccupied) {
            return _pos;
        }

        // Reached only when all 17 markers sit on blocked tiles. Vector3.zero then serves as the
        // no-free-tile result.
        return Vector3.zero;
    }

    /// <summary>
    /// Each unit's local position is shifted on x and z by separate random amounts between -0.4 and
    /// 0.4, and y is left alone. Because localPosition is used, the shift is relative to the unit's
    /// parent. An empty list does nothing.
    /// </summary>
    private void SetPartyPositionOffsets(List<BaseUnit> teamUnits) {
        Vector3 _pos = Vector3.zero;

        for (int i = 0; i < teamUnits.Count; i++) {
            _pos = teamUnits [i].transform.localPosition;
            _pos.x += UnityEngine.Random.Range (-0.4f, 0.4f);
            _pos.z += UnityEngine.Random.Range (-0.4f, 0.4f);

            // The copy must be written back: Vector3 is a struct, so changing _pos alone would not
            // move the transform.
            teamUnits[i].transform.localPosition = _pos;
        }
    }

    /// <summary>
    /// Runs SetUnitAI on each unit in team1Units in list order. SetTeam2AI does the same for
    /// team2Units.
    /// </summary>
    private void SetTeam1AI() {
        for (int i = 0; i < team1Units.Count; i++) {
            SetUnitAI (team1Units [i]);
        }
    }

    private void SetTeam2AI() {
        for (int i = 0; i < team2Units.Count; i++) {
            SetUnitAI (team2Units [i]);
        }
    }
}
