/*
 * Holds one pig's alive flag, star count and experience bar, loaded from
 * PlayerData.m_StarPigInfoDic under the stage number taken from the parent's name. Entry 0 of the
 * stored list must read 1 for a live, visible pig, and entry 1 holds the star count. The bar shows
 * that count out of 100. AIstarPig raises the bar when a star is collected, and a click shows the
 * count in the info popup.
 */
using UnityEngine;
using System.Collections.Generic;
public class StarPig : MonoBehaviour {

    private Transform m_trStarPig                                           = null;
    private AIstarPig m_aiStarPig                                           = null;
    public UISprite m_spExpBar                                              = null;
    public StarPigInfoPopup m_scStarPigInfoPopup                            = null;

    public string m_pigLiveStageNum                                         = null;
    public int m_starCount                                                  = 0;
    public bool GetIsAlive { get { return this.m_isLive; } }
    public int GetLiveStageNum { get { return int.Parse(m_pigLiveStageNum); } }
    public int GetHaveStarCount { get { return this.m_starCount;} }
    
    private bool m_isLive                                                   = false;
    private List<object> m_dicPigInfo = new List<object>();
    public void Init() {
        InitUI();
        // A missing entry or any flag other than 1 leaves the pig dead and hidden.
        if(PlayerData.instance.m_StarPigInfoDic.ContainsKey(int.Parse(this.m_pigLiveStageNum))) {
            m_dicPigInfo = PlayerData.instance.m_StarPigInfoDic[int.Parse(this.m_pigLiveStageNum)];
            int _isLive = int.Parse(m_dicPigInfo[0].ToString());
            if(_isLive != 1) {
                m_isLive = false;
                SwitchActive(false);
            } else {
                m_isLive = true;
                SwitchActive(true);
                this.m_starCount = int.Parse(m_dicPigInfo[1].ToString());
                // For example, 37 stars fill the bar to 0.37.
                this.m_spExpBar.fillAmount = this.m_starCount / 100.0f;
            }
        } else {
            m_isLive = false;
            SwitchActive(false);
        }
    }


    private void SwitchActive(bool _b) {
        this.gameObject.SetActive(_b);
    }

    public void SetPigExpBar(float _addExp) {
        this.m_spExpBar.fillAmount += _addExp;
        // The count is derived again from the fill rather than incremented, so 0.37 plus 0.01
        // gives 38; the result is then capped at 100.
        float value     = float.Parse((this.m_spExpBar.fillAmount * 100.0f).ToString());
        m_starCount     = (int)value;

        if(m_starCount >= 100) {
            m_starCount = 100;
        }
    }

    private void InitUI() {
        if(m_trStarPig == null) {
            m_trStarPig             = this.transform;
            m_aiStarPig             = this.transform.GetComponent<AIstarPig>();
            // Reset only on the first call; later Init calls keep the bar as it is unless the pig
            // is alive and reloads it.
            this.m_spExpBar.fillAmount = 0.0f;
            this.m_starCount           = 0;
            string pigName          = this.transform.parent.gameObject.name;
            this.m_pigLiveStageNum  = pigName.Remove(0 , 5);
            this.m_scStarPigInfoPopup  = GameObject.Find("04 - SubUI").transform.FindChild("56 - StarPigInfoPopup").GetComponent<StarPigInfoPopup>();
        }
    }

    public void OnClickStarPigInfoPopup() {
        if(this.m_scStarPigInfoPopup != null) {
            bool isFull = m_starCount < 100 ? false : true;
            this.m_scStarPigInfoPopup.Init(true, isFull, m_starCount);
        }
    }
}
