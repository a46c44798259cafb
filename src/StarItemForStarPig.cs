/*
 * Represents one collectable star beside a stage's pig. Init reads the star's stage and slot
 * numbers from object names, wires its button to send the pig toward it and enables the per-frame
 * check. An expiry time stored in PlayerPrefs controls whether the star is shown. CreateStar
 * writes an expiry one day ahead and shows the star. Update hides it once that time passes or the
 * key is gone, and GainStar clears the key when the pig collects it.
 */
using UnityEngine;

public class StarItemForStarPig : MonoBehaviour {

    private AIstarPig m_goAIStarPig     = null;
    private StarPig m_goStarPig         = null;
    private Transform m_trStarItemForPig= null;
    private StageStarPigManager m_stageStarManager = null;

    /// <summary>
    /// Display text holding the time-of-day part of the stored expiry moment.
    /// </summary>
    public string DESTROY_TIME          = null;    
    public string GS_SaveNextTime { get; set; }
    public int m_currentStageIdx        = 0;
    public int m_starNameIdx            = 0;
    public int Get_StarNameIdx {
        get {
            return this.m_starNameIdx;
        }
        set {
            this.m_starNameIdx = value;
        }
    }

    private string m_prefabsName        = null;

    private bool m_isLoopStart          = false;

    public void Init() {
        if(m_trStarItemForPig == null) {
            m_trStarItemForPig          = this.transform;
            // Drops the first five characters of the parent's name, so "Stage3" yields 3.
            string numberName           = this.transform.parent.name.Remove(0 , 5);
            m_currentStageIdx           = int.Parse(numberName);
            string starItemName         = this.transform.name;
            // Drops four characters, so "star32" yields 32.
            starItemName                = starItemName.Remove(0, 4);
            m_starNameIdx               = int.Parse(starItemName);
            
            Transform _trStarParent     = this.transform.parent;
            m_goAIStarPig               = _trStarParent.FindChild("StarPig").GetComponent<AIstarPig>();
            m_goStarPig                 = _trStarParent.FindChild("StarPig").GetComponent<StarPig>();

            UIButtonMessage _bm         = m_trStarItemForPig.GetComponent<UIButtonMessage>();
            _bm.target                  = this.gameObject;
            _bm.functionName            = "ClickStarGameObject";

            m_stageStarManager          = PlayerData.instance.stageStarPigManager as StageStarPigManager;
            // Must match the key SaveStarItem writes for this star's name number.
            m_prefabsName               = PlayerData.instance.Playername + "saveStarItem" + m_starNameIdx.ToString();
            // Update does nothing until this is set, so expiry checks start only after Init.
            m_isLoopStart               = true;
        }
    }


    public void CreateStar() {
        System.DateTime _currentTime    = System.DateTime.Now;
        System.DateTime setData         = _currentTime.AddDays(1);
        m_stageStarManager.SaveStarItem(m_starNameIdx.ToString(), setData.Ticks.ToString());
        SetAcitveObject(true);
    }
    
    void Update() {
        if(!m_isLoopStart) {
            return;
        }
        // Unity calls Update only while the object is active, so a star hidden here stays hidden
        // until something activates it, such as CreateStar.
        if(PlayerPrefs.HasKey(m_prefabsName)) {
            string startTime                = PlayerPrefs.GetString(m_prefabsName);
            System.TimeSpan SPAN            = System.TimeSpan.FromTicks(long.Parse(startTime));
            string result1                  = string.Format("{0}H:{1}M:{2}S", SPAN.Hours, SPAN.Minutes, SPAN.Seconds);
            DESTROY_TIME                    = result1.ToString();
            // Both sides of the comparison use local DateTime ticks.
            if(System.DateTime.Now.Ticks >= long.Parse(startTime)) {
                PlayerPrefs.DeleteKey(m_prefabsName);
                SetAcitveObject(false);
            } else {
                SetAcitveObject(true);
            }
        } else {
            SetAcitveObject(false);
        }
    }
    
    public void ClickStarGameObject() {
        if(m_goAIStarPig != null) {
            m_goAIStarPig.SetRunToStarItme(this);
        }
    }

    public void SetAcitveObject(bool _isActive) {
        this.gameObject.SetActive(_isActive);
    }

    public void GainStar() {
        GameObject _go = Instantiate(Resources.Load("Prefabs/UI/worldmap/star gain")) as GameObject;
        _go.transform.parent = this.transform.parent;
        _go.transform.position = this.transform.position;
        // Reports the stage number minus one, so Stage3 sends 2.
        MDNetwork.Instance.WebRequestStarPigAddStar(PlayerData.instance.Playername, m_currentStageIdx - 1);

        if(PlayerPrefs.HasKey(m_prefabsName)) {
            PlayerPrefs.DeleteKey(m_prefabsName);
        }

        m_trStarItemForPig.gameObject.SetActive(false);
    }
}
