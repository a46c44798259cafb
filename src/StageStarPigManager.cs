/*
 * Builds star and pig registries for the stages under this object and spawns new stars by chance.
 * Start scans the children Stage1..StageN. Each "starXY" child is keyed by the integer formed by
 * writing the stage and slot numbers side by side, and the stage's "StarPig" is keyed by the stage
 * number. CalcuStarFallProbability uses both maps to place at most one star per live pig, and
 * SaveStarItem writes the expiry that each star reads back from PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class StageStarPigManager : MonoBehaviour {

    private StageStarPigManager m_trStageStarPigManager     = null;
    private StarPigInfoPopup m_starPigInfoPopup             = null;
    public Dictionary<int, StarItemForStarPig> m_starItemDic    = null; // 별 - UI 가져올 Dictionary
    public Dictionary<int, StarPig> m_starPigDic                = null; // 별돼지 - UI 가져올 Dictionary
    private Transform m_trStage                             = null;

    void Start() {
        Init();
        InitUI();
    }
    
    /// <summary>
    /// The key combines player name, a fixed tag and the star's name number; StarItemForStarPig
    /// builds the same key to find its expiry.
    /// </summary>
    public void SaveStarItem(string _name, string _time) {
        PlayerPrefs.SetString(PlayerData.instance.Playername + "saveStarItem" + _name, _time);
    }
    
    public void CalcuStarFallProbability() {
        float eventProb     = 0.0f;
        
        if(!string.IsNullOrEmpty(PlayerData.instance.m_TimeEventPromotion_StarFall)) {
            // The event value is a multiplier on the base 15 percent; with no event string the
            // base is used as is.
            eventProb       = float.Parse(PlayerData.instance.m_TimeEventPromotion_StarFall) * 15.0f;
        } else {
            eventProb       = 15.0f;
        }
        
        float buidlingPlus  = PlayerData.instance.m_GSBuildingUpgradeStarPlusePercent;
        float resultProb    = eventProb + buidlingPlus;
        
        // Integer Range excludes 100, so the roll is 1..99. For example, multiplier 2 and a
        // building bonus of 5 give 35, and rolls 1 to 35 drop stars.
        int randValue       = UnityEngine.Random.Range(1, 100);
        if(randValue <= resultProb) {
            // Every registered pig is visited, whatever its stage key.
            foreach(KeyValuePair<int, StarPig> _pigEntry in m_starPigDic) {
                StarPig _starPig        = _pigEntry.Value.GetComponent<StarPig>();
                if(_starPig.GetIsAlive) {
                    List<int> _starIdxs = new List<int>();
                    for(int j = 0; j < 5; j++) {
                        // The key is the pig's stage number followed by the slot digit, so stage 3
                        // slot 4 gives 34; every slot 0..4 of a live pig's stage is expected in
                        // m_starItemDic.
                        string result   = _starPig.GetLiveStageNum.ToString() + j.ToString();
                        int starIdx     = int.Parse(result);
                        // Active stars are already on the field, so only hidden slots are
                        // candidates; when all five are shown, this pig gets none.
                        if(m_starItemDic[starIdx].gameObject.activeSelf) {
                            continue;
                        }
                        _starIdxs.Add(starIdx);
                    }

                    if(_starIdxs.Count > 0) {
                        int rndIdx      = UnityEngine.Random.Range(0, _starIdxs.Count);
                        m_starItemDic[_starIdxs[rndIdx]].CreateStar();
                        
                        // 팝업은 중앙 UI 깜빡거림이 신경쓰일수 있음.
                        if(!PlayerData.instance.machinemode
                            && !PlayerData.instance.partyActMode
                            && !PlayerData.instance.ChallengeMode
                            && !PlayerData.instance.tutorialmode)
                        {
                            m_starPigInfoPopup.Init(false, false);
                        }
                    }
                }
            }
        }
    }

    private void InitUI() {
        m_starPigInfoPopup = GameObject.Find("04 - SubUI").transform.FindChild("56 - StarPigInfoPopup").GetComponent<StarPigInfoPopup>();
    }

    public void StarPigRefresh()
    {
        if ( m_starPigDic != null ) { 
            foreach ( KeyValuePair<int, StarPig> _starPig in m_starPigDic) 
            { 
                // Reloads each pig's alive flag and star count from PlayerData.
                _starPig.Value.Init(); 
            }
        }
    }

    private void Init() {
        if(m_trStageStarPigManager == null) {
            InitUI();
            m_starItemDic                   = new Dictionary<int, StarItemForStarPig>();
            m_starPigDic                    = new Dictionary<int, StarPig>();
            // Set before any star's Init runs, because that Init reads this reference back.
            PlayerData.instance.stageStarPigManager  = this;

             // Runs i from 1 to childCount inclusive, so the children are expected to be named
             // Stage1 to StageN with no gaps.
             for(int i = 1; i < transform.childCount + 1; i++) {
                Transform _trStageParent = transform.FindChild("Stage" + i);
                m_trStage = _trStageParent;
                // Slots are probed up to the stage's child count, which includes non-star children
                // such as the pig; absent names are skipped.
                for(int j = 0; j < _trStageParent.childCount; j++) {
                    string result = "star" + i.ToString() + j.ToString();
                    if(_trStageParent.FindChild(result)) {
                        // The pig is registered with the first star found in its stage, once per
                        // stage.
                        if(!m_starPigDic.ContainsKey(i)) {
                            string _result = "StarPig";
                            if(_trStageParent.FindChild(_result)) { 
                                Transform _trPig = _trStageParent.FindChild(_result);
                                StarPig _starPig = _trPig.GetComponent<StarPig>();
                                _starPig.Init();
                                m_starPigDic.Add(i, _starPig);
                            }
                        }
                        string keyValue = i.ToString() + j.ToString();
                        StarItemForStarPig _starItemForPig = _trStageParent.FindChild(result).GetComponent<StarItemForStarPig>();
                        _starItemForPig.Init();
                        if(!m_starItemDic.ContainsKey(int.Parse(keyValue))) {
                             m_starItemDic.Add(int.Parse(keyValue), _starItemForPig);
                        }
                    }
                }
            }
        }
    }
}
