using System.Collections.Generic;
using UnityEngine;

public partial class BattleMain : MonoBehaviour {
    /// <summary>
    /// Puts each unit on its team's formation marker for its class ("NC_Team1_Knight1",
    /// "NC_Team1_Knight2", one "NC_Team1_Goliath"), in list order; the markers FindEmptyRespawnTile
    /// also uses. A unit whose class has no free marker in the scene keeps its spawn position.
    /// </summary>
    private void SetPartyPositions(ETeamType team, EPartyType partyType, List<BaseUnit> teamUnits) {
        string _team = (team == ETeamType.TT_TEAM1) ? "Team1" : "Team2";
        Dictionary<EUnitClass, int> _used = new Dictionary<EUnitClass, int>();

        for (int i = 0; i < teamUnits.Count; i++) {
            EUnitClass _class = teamUnits[i].spawnClass;
            int _count = 0;
            _used.TryGetValue(_class, out _count);
            _used[_class] = _count + 1;

            string _name = FormationMarkerName(_class);
            if (_name == null) {
                continue;
            }
            if (_class != EUnitClass.UC_GOLIATH) {
                _name += (_count + 1).ToString();
            }

            GameObject _marker = GameObject.Find("NC_" + _team + "_" + _name);
            if (_marker != null) {
                teamUnits[i].transform.position = _marker.transform.position;
            }
        }
    }

    private static string FormationMarkerName(EUnitClass unitClass) {
        switch (unitClass) {
            case EUnitClass.UC_GOLIATH:      return "Goliath";
            case EUnitClass.UC_KNIGHT:       return "Knight";
            case EUnitClass.UC_SPEARMAN:     return "Spearman";
            case EUnitClass.UC_DEFENDER:     return "Defender";
            case EUnitClass.UC_SWORDSMAN:    return "Swordsman";
            case EUnitClass.UC_ARCHER:       return "Archer";
            case EUnitClass.UC_ROGUE:        return "Rogue";
            case EUnitClass.UC_ELEMENTALIST: return "Elementalist";
            case EUnitClass.UC_MAGE:         return "Mage";
        }
        return null;
    }
}
