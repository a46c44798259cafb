/*
 * Drives the floating status board above one world-map building: it builds the board from a
 * prefab, switches which state panel shows (normal, upgrading, under invasion, restoring, razed,
 * not cleared), and runs per-frame countdowns for restore, harvest cooldown and upgrade. Rebuild
 * is the central refresh: it calls InitUI (which does its setup only once), then picks a panel
 * from haveStage, restore, doing_restore, hp and AttackerName. Update decrements the harvest and
 * upgrade timers with Time.deltaTime, and when an upgrade ends it raises the level, calls Rebuild,
 * queues the building on StageManager and sends the level-up to the server. Click handlers
 * classify the building into m_bBuilldingState before opening the slide menu, info panel or
 * upgrade popup, and those later handlers read that state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class StageUI : MonoBehaviour {
    
    /// <summary>
    /// Identity of this building's stage; compared against restore and invasion lists, against
    /// StageManager.currentStageID + 1 for the next-target icon, and divided by 12 to pick special
    /// harvest buildings.
    /// </summary>
    public StageID stage_idx = StageID.Start;
    /// <summary>
    /// Integer copy of the remaining harvest cooldown, truncated each frame from GS_HavestSecond.
    /// </summary>
    public int HAVEST_TIME;
    /// <summary>
    /// False means the stage is held by another player; Rebuild and OnClick then treat the building
    /// as under invasion.
    /// </summary>
    public bool haveStage = true;
    /// <summary>
    /// Non-empty means an attacker is recorded; Update then keeps the harvest icon hidden, and
    /// Rebuild shows the name and damage percent.
    /// </summary>
    public string AttackerName = string.Empty;
    /// <summary>
    /// Together with hp, marks razing: restore false and hp at or below zero is the destroyed case
    /// in Rebuild and CheckISDestroyed.
    /// </summary>
    public bool restore = true;
    public GameObject Obj;
    public StageInfo stageinfo;
    public bool testStage = false;
    /// <summary>
    /// True while a restore countdown is running; Rebuild shows the restore panel, and the harvest
    /// icon stays hidden.
    /// </summary>
    public bool doing_restore;
    public float restore_seconds;
    /// <summary>
    /// hp runs from 0 to max_hp; the damage percent shown is 100 - hp / max_hp * 100, so hp 4 of 10
    /// shows 60%.
    /// </summary>
    public float max_hp = 10;
    public float hp = 0;
    int m_buildingLevel = 1;
    bool m_IsUpgrading;
    bool m_HaveHarvestTime;
    public bool show_animation;
    public bool m_showUpgradeIcon = false;

    GameObject m_goDestroyed;
    Transform m_trRootBuildInfo;
    /// <summary>
    /// Holds the first five children of the board prefab; the label and sprite lookups search only
    /// these, in child order, and only the active ones.
    /// </summary>
    List<GameObject> m_StateGoList;

    Transform m_trDefault;
    Transform m_trDestroy;
    Transform m_trUpgrade;
    Transform m_trRestore;
    Transform m_trInvasion;

    GameObject m_goClearIcon;
    GameObject m_goNextTarget;
    GameObject m_goHarvestActive;
    GameObject m_goHarvestNormal;
    GameObject m_goLineLeft;

    string m_strHarvestActiveAudioRes;

    Transform m_trTweenSelectBtn;
    TweenPosition m_tpHudLeftButton;                // hud 타워 정보 보기 버튼
    TweenPosition m_twHudRightButton;               // hud 타워 업그그리드 버튼
    Vector3 m_v3TweenFixLeftPostion;                // hud 부서 포지션 보정치(Left)
    Vector3 m_v3TweenFixRightPostion;               // hud 부서 포지션 보정치(Right)
    bool m_bTweenButton;                            // 버튼이 나와있음?
    float m_TweenIconStartTime = 0f;		        // Tween을 보여준 시간 체크
    float m_TweenIconEndTime = 4.0f;		        // Tween을 삭제할 시간 체크

    /// <summary>
    /// Set and cleared within the same Update block, so the restore-time scan runs every frame.
    /// </summary>
    bool m_check_Update;
    bool m_check_doingRestore;
    float m_lefttime;

    /// <summary>
    /// Written by OnClick before any menu opens; On_BuildingInfoClick and On_BuildingUpgradeClick
    /// branch on the value left here.
    /// </summary>
    public CONSTANT.E_BUILLDING_STATE m_bBuilldingState;

    /// <summary>
    /// Seconds until harvest is allowed again; counted down in Update while GS_HavestTime is true.
    /// </summary>
    float m_havestSeconds;
    float m_upgradeBuildingSeconds;

    BuildingInfoSlideMenu m_BuildingInfoSlideMenu;

    /// <summary>
    /// The five number or level labels that are rescaled when the camera zooms.
    /// </summary>
    List<GameObject> m_kScale = new List<GameObject>();
    /// <summary>
    /// Field of view the labels were last scaled for; starts at 25 so the first zoom-out scales
    /// relative to it.
    /// </summary>
    float m_fZoom = 25.0f;

    public int GS_BuildingLevel{
        get{ return m_buildingLevel; }
        set{ m_buildingLevel = value; }
    }
    public bool GS_BuildingUpgrade{
        get{ return m_IsUpgrading; }
        set{ m_IsUpgrading = value; }
    }
    public float GS_BuildingConstructTimer{
        get{ return m_upgradeBuildingSeconds; }
        set{ m_upgradeBuildingSeconds = value; }
    }
    public bool GS_HavestTime{
        get{ return m_HaveHarvestTime; }
        set{ m_HaveHarvestTime = value; }
    }
    public float GS_HavestSecond{
        get{ return m_havestSeconds; }
        set{ m_havestSeconds = value; }
    }
    public int GS_HavestType{ get; set; }

    // GUI 숫자 표기 리소스 이름
    public UISprite GS_SpriteName { get; set; }

    static Dictionary<string, int> hq;
	// Use this for initialization
	public void Start () {
        // Everything below, including board creation, runs only when PlayerData exists; the SubUI
        // root is looked up by name once and cached on PlayerData for other buildings.
        if (PlayerData.instance != null)
        {
            if (!PlayerData.instance.SubUI)
            {
                PlayerData.instance.SubUI = GameObject.Find("04 - SubUI");
            }
            if (PlayerData.instance.SubUI)
            {
                stageinfo = Utilities.FindComponent<StageInfo>(PlayerData.instance.SubUI.transform, "07 - Stage Info");
            }
            InitUI();
        }
    }
	
	// Update is called once per frame
	void Update () {
        //초토화 진행중인 빌딩 UI 남은시간 표시 토글체크
        if (!m_check_Update)
        {
            m_check_Update = true;
            m_check_doingRestore = false;
            // If several restore entries match this stage, the last one's remaining time wins.
            foreach (RestoreData m_check_data in PlayerData.instance.RestoreStage_List)
            {
                if (m_check_data.stageID == stage_idx)
                {
                    m_check_doingRestore = true;
                    m_lefttime = m_check_data.GetRemainTime();
                }
            }
            if (m_check_doingRestore)
            {
                // Remaining seconds are truncated and split into minutes and seconds without an
                // hour field, so 125 s shows "02:05" and 3700 s shows "61:40".
                int m_time = (int) m_lefttime;
                string restoreTimeInfo = string.Empty;
                restoreTimeInfo = string.Format("{0:00}:{1:00}", m_time / 60, m_time % 60);
                GetActiveObjectLabel("Lebel_Num").text = restoreTimeInfo;
            }
            m_check_Update = false;
        }

        //수확 타이머
        if (GS_HavestTime)
        {
            // The cooldown can go below zero for one frame; it is clamped to 0 when the timer
            // stops.
            GS_HavestSecond -= Time.deltaTime;
            HAVEST_TIME = (int)GS_HavestSecond;
            if (GS_HavestSecond <= 0)
            {
                // The icon stays hidden while the building is razed, restoring or attacked;
                // otherwise it reappears so the player can harvest again.
                if (!restore && hp <= 0 || doing_restore || !string.IsNullOrEmpty(AttackerName)) {
                    if(m_goHarvestNormal != null) {
                        m_goHarvestNormal.gameObject.SetActive(false);
                    }
                }
                else {
                    if(m_goHarvestNormal != null) {
                        m_goHarvestNormal.gameObject.SetActive(true);
                    }
                }
                GS_HavestTime = false;
                GS_HavestSecond = 0;
            }
        }

        //업그레이드 시간 표시
        if (GS_BuildingUpgrade)
        {
            // The span is taken before this frame's decrement, so the text shows the value at the
            // start of the frame. Hours is the hour component only (0 to 23), so a duration of one
            // day or more shows just the remainder.
            TimeSpan ts = TimeSpan.FromSeconds(GS_BuildingConstructTimer);
            GS_BuildingConstructTimer -= Time.deltaTime;
            
            string m_time = string.Empty;
            // One hour or more shows "hh h:mm m", 1 to 59 minutes show "mm m:ss s", and under a
            // minute shows "ss s".
            if (ts.Hours > 0)
            {
                m_time = string.Format("{0:00}h:{1:00}m",ts.Hours, ts.Minutes);
            }
            else if (ts.Hours <= 0)
            {
                if (ts.Minutes <= 0)
                {
                    m_time = string.Format("{0:00}s",ts.Seconds);

                    // Completion triggers once the whole-second part reaches 0, meaning under one
                    // second is left: with 0.7 s remaining, ts.Seconds is 0 and the upgrade
                    // finishes.
                    if (ts.Seconds <= 0)
                    {
                        GS_BuildingUpgrade = false;
                        GS_BuildingLevel += 1;
                        // Rebuild runs after the level increment and after GS_BuildingUpgrade is
                        // cleared, so it draws the new level on the normal panel instead of the
                        // upgrade panel.
                        Rebuild();
                        GS_BuildingConstructTimer = 0;
                        //건설 진행후 완료된 빌딩이 남아있는 상태에서 다른건설 완료시 예외처리 판단
                        //여러개의 건설이 들어갈 경우 빌딩 개체마다 리스트에 관리하도록 구성된다면
                        // 핸들링 루틴이 다수로 늘어나 해제 예외판단을 다른 방식으로 처리할수 밖에없다
                        // 건설 -> 완료 리스트 -> clean의 처리가 한번더 실행되도 정상 작동됨.
                        if (Singleton<StageManager>.Instance.m_UpgradeFinishBuildingList.Count > 0 && Singleton<StageManager>.Instance.m_UpgradeFinishBuildingList.Contains(this.gameObject))
                        {
                            // Removing before adding keeps a single entry for this building, moved
                            // to the end of the finish list, even if it finished before and was
                            // never cleared.
                            Singleton<StageManager>.Instance.m_UpgradeFinishBuildingList.Remove(this.gameObject);
                        }
                        Singleton<StageManager>.Instance.m_UpgradeFinishBuildingList.Add(this.gameObject);
                        // The coroutine is started by name on the StageManager instance, so it
                        // keeps running independently of this component.
                        Singleton<StageManager>.Instance.StartCoroutine("BuildingUpgradeFinishCameraMove", gameObject);

                        // 서버에 빌딩 업그레이드 셋
                        if ((int)stage_idx % 12 == 0)
                        {
                            //수확 타이머 셋
                            int doIndex = StageManager.GetSpacialBuildingIndex((int)stage_idx);
                            // Buildings whose stage value is a multiple of 12 are harvest
                            // buildings, so their harvest timer is also reset on the server before
                            // the level-up is sent; both calls pass stage_idx - 1.
                            Singleton<MDNetwork>.Instance.WebRequestSET_HarvestTimer(PlayerData.instance.Playername, doIndex);
                            Singleton<MDNetwork>.Instance.WebRequestSet_BuildingLevelUp(PlayerData.instance.Playername, (int)stage_idx - 1);
                        }
                        else
                        {
                            Singleton<MDNetwork>.Instance.WebRequestSet_BuildingLevelUp(PlayerData.instance.Playername, (int)stage_idx - 1);
                        }
                    }
                }
                else
                {
                    m_time = string.Format("{0:00}m:{1:00}s",ts.Minutes,ts.Seconds);
                }
            }

            string currentUpgradeTimeInfo = m_time;
            // Only the active state panels are searched; if none of them has this label, the time
            // text is not written this frame.
            if (GetActiveObjectLabel("Lebel_Num") != null)
                GetActiveObjectLabel("Lebel_Num").text = currentUpgradeTimeInfo;
        }

        // 카메라 줌에 따른 포커싱폰트 상시 보정 체크
        Main_MainCamea mm = Singleton<StageManager>.Instance.mainCamera;
        // Labels are rescaled only while the field of view is above 25 and has changed. The ratio
        // is relative to the last applied value: from 25 to 50 doubles them, and going back to 30
        // multiplies by 0.6.
        if(mm.camera.fieldOfView > 25f && mm.camera.fieldOfView != m_fZoom) {
            float fRatio = mm.camera.fieldOfView / m_fZoom;
            CaculateZoomRatio(fRatio);
            m_fZoom = mm.camera.fieldOfView;
            if(m_fZoom < 25f) m_fZoom = 25f;
        }
    }
    
    public void TweenSelectButton() 
    {
        // Stages beyond the player's progress lose the right-hand info button entirely, both its
        // collider and its object.
        if (PlayerData.instance.currentStageidx < (int)stage_idx)
        {
            m_twHudRightButton.GetComponent<BoxCollider>().enabled = false;
			m_twHudRightButton.gameObject.SetActive(false);
        }
    }

    public void TweenSelectIconClose()
    {
		m_goLineLeft.gameObject.SetActive(false);
        m_trTweenSelectBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Each flag sets one part of the board active or inactive, in the order default, destroy,
    /// upgrade, restore, invasion, clear icon, tween buttons, left line.
    /// </summary>
    void SwitchOnOffObject(bool _default, bool _destroy, bool _upgrade, bool _restore, bool _invasion, bool _clearIcon, bool _twBtn, bool _lineLeft)
    {
        m_trDefault.gameObject.SetActive(_default);
        // For buildings without an upgrade icon, the destroy panel's active state is left
        // unchanged; only its level label and two right-side lines are hidden.
        if(!m_showUpgradeIcon)
        {
            m_trDestroy.transform.FindChild("Label_Level").GetComponent<UILabel>().enabled = false;
            m_trDestroy.transform.FindChild("Line").FindChild("LineRight1").GetComponent<UISprite>().enabled = false;
            m_trDestroy.transform.FindChild("Line").FindChild("LineRight2").GetComponent<UISprite>().enabled = false;
        }
        else
        {
            m_trDestroy.gameObject.SetActive(_destroy);
        }
        m_trUpgrade.gameObject.SetActive(_upgrade);
        m_trRestore.gameObject.SetActive(_restore);
        m_trInvasion.gameObject.SetActive(_invasion);
        m_goClearIcon.SetActive(_clearIcon);
        m_trTweenSelectBtn.gameObject.SetActive(_twBtn);
        m_goLineLeft.SetActive(_lineLeft);
    }

    /// <summary>
    /// Leaves only the not-cleared icon visible; while that icon is active, OnClick returns at
    /// once.
    /// </summary>
    public void NoClearStage()
    {
        InitUI();
        m_goNextTarget.gameObject.SetActive(false);
        m_goHarvestNormal.gameObject.SetActive(false);
        m_goHarvestActive.gameObject.SetActive(false);
        SwitchOnOffObject(false, false, false, false, false, true, false, false);
    }

    public void ImmediatelyRestore()
    {
        // Sets hp to the full value 10, which Rebuild's "hp >= 10" test treats as undamaged.
        hp = 10;
        restore = true;
        doing_restore = false;
        Rebuild();
    }

    public bool CheckISDestroyed()
    {
        // Matches Rebuild's razed condition, and also counts a building as destroyed while a
        // restore is running.
        if (restore == false && hp <= 0 || doing_restore == true)
            return true;
        return false;
    }

    public void Rebuild()
    {
        InitUI();
        // The harvest icons are reset first; a building below level 2 never shows one, and a
        // running cooldown hides both icons.
        SwitchNextTargetIcon();

        //수확 타이머 체크
        if (GS_HavestSecond <= 0)
        {
            if (m_buildingLevel < 2)
            {
                m_goHarvestNormal.gameObject.SetActive(false);
                m_goHarvestActive.gameObject.SetActive(false);
            }
            else
            {
                m_goHarvestNormal.gameObject.SetActive(true);
                m_goHarvestActive.gameObject.SetActive(false);
            }
        }
        else
        {
            m_goHarvestNormal.gameObject.SetActive(false);
            m_goHarvestActive.gameObject.SetActive(false);
        }

        GetActiveObjectLabel("Label_Level").text = "Lv." + GS_BuildingLevel.ToString();
        // The razed model is always removed first, and it is created again only in the destroyed
        // branch below, so repeated Rebuild calls don't leave several copies.
        IsDestroyedBuilding(false);
        // Panel choice follows this precedence: upgrading, then invaded (stage not held), then
        // restoring, then razed, then normal (full hp or no attacker), and otherwise damaged with
        // a damage percent.
        if (GS_BuildingUpgrade)
        {
            SwitchOnOffObject(true, false, true, false, false, false, false, false);
        }
        else if (!haveStage && restore)
        {
            SwitchOnOffObject(true, false, false, false, true, false, false, false);
            GetActiveObjectSprite("Sprite_Icon").spriteName = "under_attack";
            GetActiveObjectLabel("Label_AttackerName").text = AttackerName;
            // Same damage percent as below: hp 2 of max 10 displays 80%.
            GetActiveObjectLabel("Lebel_Num").text = string.Format("{00}%",(int)(100 - hp / max_hp * 100));
        }
        else if (doing_restore)
        {
            SwitchOnOffObject(true, false, false, true, false, false, false, false);
        }
        else if (restore == false && hp <= 0)
        {
            IsDestroyedBuilding(true);
            SwitchOnOffObject(false, true, false, false, false, false, false, false);
            // The level text is written again because the destroy panel became active only after
            // the earlier write, which went to the panel active at that time.
            GetActiveObjectLabel("Label_Level").text = "Lv." + GS_BuildingLevel.ToString();
        }
        else if (hp >= 10 || (string.IsNullOrEmpty(AttackerName) == true))
        {
            SwitchOnOffObject(true, false, false, false, false, false, false, false);
        }
        else
        {
            SwitchOnOffObject(true, false, false, false, true, false, false, false);
            GetActiveObjectLabel("Lebel_Num").text = string.Format("{00}%", (int)(100 - hp / max_hp * 100));
        }
    }
    public void On_HarvestClick(){

        // Harvest rewards are indexed by level - 2, so level 2 reads entry 0 of each reward list
        // and level 1 cannot harvest.
        if(m_buildingLevel < 2) {
            return;
        }

        // The special-building index picks the reward type: 0 key, 1 essence, 2 medal, 4 item; any
        // other value grants nothing but still starts the cooldown below.
        int doIndex = StageManager.GetSpacialBuildingIndex((int)stage_idx);
        if (doIndex == 0) //key!!
        {
            Debug.Log("harvest click key");
            int getHavestValue = PlayerData.instance.m_GSbuildKeyList[m_buildingLevel - 2];
            Singleton<MDNetwork>.Instance.WebRequestAddKey(getHavestValue);
        }
        else if (doIndex == 1) //essence!!
        {
            Debug.Log("harvest click ecencce");
            int getHavestValue = PlayerData.instance.m_GSessenceList[m_buildingLevel - 2];
            // Essence is added locally first, then saved and fetched from the server, and the
            // essence display is refreshed if it exists.
            PlayerData.instance.current_Essence += getHavestValue;
            Singleton<MDNetwork>.Instance.WebRequestSaveEssence(getHavestValue);
            Singleton<MDNetwork>.Instance.WebRequestGetEssence();

            if (EssenceManager.instance != null)
            {
                EssenceManager.instance.Rebuild();
            }
        }
        else if (doIndex == 2) //medal!!
        {
            Debug.Log("harvest click honor");
            int getHavestValue = PlayerData.instance.m_GShonorList[m_buildingLevel - 2];
            // Animates the honor counter from the current value by the harvested amount; the same
            // pair of values is sent to the server.
            Singleton<HonorManager>.Instance.SetHonorPointForAnimation(PlayerData.instance.honor, getHavestValue, true /*Simple*/);
            Singleton<MDNetwork>.Instance.WebRequestHonorSave(PlayerData.instance.honor, getHavestValue);
        }
        else if (doIndex == 4) //item!!
        {
            Debug.Log("harvest click item");
            GameObject subUi = GameObject.Find("04 - SubUI");
            // The item reward opens the explore result screen at work level 0 and a reward box
            // under the SubUI root, found by name.
            WorkDoneManager wdm = CommonUtil.RecursiveFind( subUi , "22 - WorkDoneManager").GetComponent<WorkDoneManager>();
            wdm.gameObject.SetActiveRecursively(true);
            wdm.Worklevel = 0;
            wdm.OnExploreOpen();
            wdm.Set_Explorer();

            RewordBoxManager rbm =  CommonUtil.RecursiveFind(subUi , "RewordBoxManager").GetComponent<RewordBoxManager>();
            rbm.OnOpen();
            string harvestItemName = PlayerData.instance.m_GSitemList[m_buildingLevel - 2];
            // The item name maps to the five Set arguments (wood, stone, bronze, silver, gold
            // counts); a name not listed leaves the box opened but not set.
            switch (harvestItemName)
            {
                //재료
                case "wood1":
                    rbm.Set(1, 0, 0, 0, 0);
                    break;
                case "wood2":
                    rbm.Set(2, 0, 0, 0, 0);
                    break;
                case "stone1":
                    rbm.Set(0, 1, 0, 0, 0);
                    break;
                case "stone2":
                    rbm.Set(0, 2, 0, 0, 0);
                    break;

                //주화
                case "bronze1":
                    rbm.Set(0, 0, 1, 0, 0);
                    break;
                case "bronze2":
                    rbm.Set(0, 0, 2, 0, 0);
                    break;
                case "silver1":
                    rbm.Set(0, 0, 0, 1, 0);
                    break;
                case "silver2":
                    rbm.Set(0, 0, 0, 2, 0);
                    break;
                case "gold1":
                    rbm.Set(0, 0, 0, 0, 1);
                    break;
                case "gold2":
                    rbm.Set(0, 0, 0, 0, 2);
                    break;
            }
        }

        // Swaps the idle icon for the active one, plays the sound chosen in InitUI, and hides the
        // active icon again after four seconds.
        m_goHarvestNormal.gameObject.SetActive(false);
        m_goHarvestActive.gameObject.SetActive(true);

        SoundManager.instance.PlaySEAudioProcess(Resources.Load(m_strHarvestActiveAudioRes) as AudioClip, false);

        StartCoroutine(HarvestActiveAni());

        // 수확후 재 수확 가능 시간까지의 대기 쿨타임 설정 처리
        // - 최초 타이머 설정값을 서버에서 가져온다.
        Singleton<MDNetwork>.Instance.WebRequestSET_HarvestTimer(PlayerData.instance.Playername, doIndex);
        // - 클라이언트에서 가져온 설정값을 활용하여 서버에 다시 요청을 보낸다.
        int havestTime = GetHavestTimer((int)stage_idx, GS_BuildingLevel, StageManager.GetSpacialBuildingIndex);

        GS_HavestSecond = havestTime;
        GS_HavestTime = true;
    }

    IEnumerator HarvestActiveAni()
    {
        yield return new WaitForSeconds(4.0f);
        m_goHarvestActive.gameObject.SetActive(false);
    }

    IEnumerator BuildInfoBuildingFinish(float _time) {
        if (m_trRootBuildInfo != null) {
                // Adds a finish badge under the board, scaled down and pushed forward in z, turned
                // toward the camera, and destroyed after _time seconds; nothing happens when the
                // board does not exist.
                GameObject go= NGUITools.AddChild(m_trRootBuildInfo.gameObject, Resources.Load("Prefabs/building board/building upgrade finish") as GameObject).gameObject;
                go.transform.localScale = new Vector3(0.6f , 0.6f , 1f);
                Vector3 t_v3Pos = go.transform.localPosition;
                float t_v3PosZ = go.transform.localPosition.z;
                t_v3PosZ = 0.9f;
                t_v3Pos.z = t_v3PosZ;
                go.transform.localPosition = t_v3Pos;
                go.AddComponent<LookAtCameraForBuilding>();
                yield return new WaitForSeconds(_time);
                Destroy(go);
        }
        yield break;
    }
    /// <summary>
    /// The delegate maps a stage value to its special-building index and is evaluated once per
    /// branch. Each type returns its fixed time from PlayerData, and any other index returns 0.
    /// </summary>
    public int GetHavestTimer(int _stageIdx , int _level , DelHavestBuildingInex _index) {
        int index = _level - 1;
        int HavestTime = 0;
        if(_index(_stageIdx) == 0) {        //key
            HavestTime = PlayerData.instance.m_GSkeyTime;
        }
        else if(_index(_stageIdx) == 1) {   //essence
            HavestTime = PlayerData.instance.m_GSessenceTime;
        }
        else if(_index(_stageIdx) == 2) {   //honor
            HavestTime = PlayerData.instance.m_GShonorTime;
        }
        else if(_index(_stageIdx) == 4) {   //OLD item
            HavestTime = PlayerData.instance.m_GSitemTime;
        }
        return HavestTime;
    }
    public void On_BuildingInfoClick() {

        // Buildings being restored, and buildings above level 11, never open the info panel.
        if(m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.RESTORE) {
            return;
        }
        if(this.GS_BuildingLevel > 11) {
            return;
        }

        stageinfo.gameObject.SetActiveRecursively(true);
        stageinfo.OnOpen();

        switch (m_bBuilldingState)
        {
            case CONSTANT.E_BUILLDING_STATE.STAGE:
                stageinfo.Set_Stage(this.stage_idx, true);
                break;
            case CONSTANT.E_BUILLDING_STATE.UPGRADING:
            case CONSTANT.E_BUILLDING_STATE.RECAPTURE:
                stageinfo.Set_Stage(this.stage_idx, true);
                break;
            case CONSTANT.E_BUILLDING_STATE.INVASION:
                stageinfo.gameObject.SetActiveRecursively(true);
                stageinfo.OnOpen();

                // A placeholder with StageID.Start marks "no invasion entry found"; in that case
                // the panel falls back to the plain stage view.
                InvasionData data = new InvasionData(StageID.Start, "Empty");
                foreach (var iData in PlayerData.instance.InvasionStage_List)
                {
                    if (iData.stageID == this.stage_idx)
                    {
                        // Copies the matching entry's party, guardian and league data into a fresh
                        // object and records the attacker name on PlayerData before the invasion
                        // view coroutine reads it.
                        data = new InvasionData(iData.stageID, iData.AttackerName);
                        PlayerData.instance.GetSetInvasionAttackerName = iData.AttackerName;
                        data.SetParty(iData.party);
                        data.PartyGuardianID = iData.PartyGuardianID;
                        data.PartyGuardian_Lev = iData.PartyGuardian_Lev;
                        data.oppLeagueItem = iData.oppLeagueItem;
                        break;
                    }
                }
                if (data.stageID != StageID.Start) stageinfo.StartCoroutine("Set_InvasionStage", data);
                else stageinfo.Set_Stage(this.stage_idx, false);
                break;
        }
    }

    public void On_BuildingUpgradeClick() {

        Debug.Log("On_BuildingUpgradeClick");

        // No upgrade is possible while one is already running or while the building is the next
        // stage to capture.
        if (m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.UPGRADING ||
            m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.RECAPTURE) {
            return;
        }

        if (m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.INVASION)
        {
            Transform subUi = GameObject.Find("04 - SubUI").transform;
            Warning worning = subUi.FindChild("00 - Warning").GetComponent<Warning>();
            worning.gameObject.SetActiveRecursively(true);
            // Invaded buildings show the warning popup with the "UpgradeInvasion" key instead of
            // the upgrade popup.
            worning.Set(string.Empty, "UpgradeInvasion", true);
        }
        else
        {
            GameObject subUI = GameObject.Find("04 - SubUI");
            BuildingUpgradePopup palace = Utilities.FindComponent<BuildingUpgradePopup>(subUI.transform, "00 - BuildingUpgradePopup");
            palace.Init(this);
        }
    }

    public void OnClick()
    {
        // The building reacts only when none of these popup or mode flags is set; a click while
        // any of them is set is ignored.
        if (!PlayerData.instance.stackitem_showing &&
                !PlayerData.instance.stackunit_showing &&
                !PlayerData.instance.partyActMode &&
                !PlayerData.instance.partyEditorMode &&
                !PlayerData.instance.partyDismissMode &&
                !PlayerData.instance.stageinfoMode &&
                !PlayerData.instance.itemEditMode &&
                !PlayerData.instance.machinemode &&
                //unitsearch기능에서 출병 관련 UI가 시간차이가 좀 걸려 떠 있어서 추가처리
                !PlayerData.instance.unitsearchmode &&
                !PlayerData.instance.workdonemode &&
                !PlayerData.instance.exammode &&
                !PlayerData.instance.DayChancemode &&// 새로운 DayChance를 구현
                !PlayerData.instance.itemRemoveMode &&
                !PlayerData.instance.CareerChoicemode &&
                !PlayerData.instance.levelupUnitmode && // LevelupUnit
                !PlayerData.instance.TutorialRewordmode && // Reword
                !PlayerData.instance.unitsearchplacemode &&
                !PlayerData.instance.RandomSlotmode &&
                !PlayerData.instance.FinancialTroublemode && // Financial Trouble
                !PlayerData.instance.Personainfomode && // 페르조나 정보
                !PlayerData.instance.Reportmode && // 리포트
                !PlayerData.instance.PartyNameChange &&
                !PlayerData.instance.Storemode && 
                !PlayerData.instance.Achivementmode && // Achivement
                !PlayerData.instance.GuardianManagermode && // Guardian
                !PlayerData.instance.LeagueInfomode && // 리그 점수 확인용
                !PlayerData.instance.Cutain_Close &&
                !PlayerData.instance.LeagueDefineInfomode &&
                !PlayerData.instance.LeagueTierUpConfirmmode &&
                !PlayerData.instance.ServerGiftmode && // Server Gift 
                !PlayerData.instance.DailyRewardmode && 
                !PlayerData.instance.Setupmode && // 게임설정모드
                !PlayerData.instance.InvasionListmode &&
                !PlayerData.instance.PVPListmode
                )
        {
            // A stage that has not been cleared shows only its clear icon, and clicks on it do
            // nothing.
            if (m_trRootBuildInfo.FindChild("ClearIcon").gameObject.activeSelf) return;
            if (GS_BuildingUpgrade)
            {
                // For an upgrading building, the menu gets this building before it is shown; the
                // other branches set the state, show the menu, and pass the building at the end.
                m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.UPGRADING;
                m_BuildingInfoSlideMenu.SetStageUI(this);
                m_BuildingInfoSlideMenu.ShowMenu();
                return;
            }

            if (!haveStage)
            {
                m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.INVASION;
                m_BuildingInfoSlideMenu.ShowMenu();
            }
            else if (hp == 0 && !doing_restore)
            {
                Debug.Log("현재 건물은 초토화...");
                m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.DESTROY;
                stageinfo.gameObject.SetActiveRecursively(true);
                stageinfo.Set_Stage(stage_idx, false);
                stageinfo.OnOpen();
                stageinfo.OnRestore();
            }
            else
            {
                bool detect = false;
                foreach (RestoreData data in PlayerData.instance.RestoreStage_List)
                    if (data.stageID == stage_idx)
                        detect = true;

                if (detect)
                {
                    m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.RESTORE;
                    m_BuildingInfoSlideMenu.ShowMenu();
                }
                else
                {
                    // The stage right after the current one is marked for recapture; others are
                    // plain stages.
                    if((int)Singleton<StageManager>.Instance.currentStageID + 1 == (int)stage_idx) {
                        m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.RECAPTURE;
                    }
                    else {
                        m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.STAGE;
                    }
                    m_BuildingInfoSlideMenu.ShowMenu();
                    
                    // 튜토리얼 진행
                    TutorialManager.instance.NextEvent(TutorialType.Main1_1, 12);
                    TutorialManager.instance.NextEvent(TutorialType.Event_1, 3);
                }
            }
            m_BuildingInfoSlideMenu.SetStageUI(this);
        }
    }

    /// <summary>
    /// Returns the label from the first active state panel that has a child with this name, or null
    /// if none has one; panels are searched in board child order.
    /// </summary>
    UILabel GetActiveObjectLabel(string _labelName)
    {
        foreach (GameObject go in m_StateGoList)
        {
            if (go.activeSelf)
            {
                if (go.transform.FindChild(_labelName) == null)
                    continue;
                return go.transform.FindChild(_labelName).GetComponent<UILabel>();
            }
        }
        return null;
    }
    UISprite GetActiveObjectSprite(string _spriteName)  // 건설부분 프로그래스바 관련.
    {
        foreach (GameObject go in m_StateGoList)
        {
            if (go.activeSelf)
            {
                if (go.transform.FindChild(_spriteName) == null)
                    continue;
                return go.transform.FindChild(_spriteName).GetComponent<UISprite>();
            }
        }
        return null;
    }


	/**
	* 이름 : ShowUpgradeIcon
	* 설명 : 변경 가능한 빌딩의 경우에만 업그레이드 아이콘 보여주기
	*/	
    void ShowUpgradeIcon(bool _b)
    {
        // Hides or shows through the renderers and collider instead of deactivating objects, so
        // the default panel's active state stays under SwitchOnOffObject's control.
        m_twHudRightButton.gameObject.GetComponent<UISprite>().enabled = _b;
        m_twHudRightButton.gameObject.GetComponent<BoxCollider>().enabled = _b;

        m_trDefault.FindChild("Label_Level").GetComponent<UILabel>().enabled = _b;
        m_trDefault.FindChild("Line").FindChild("LineRight1").GetComponent<UISprite>().enabled = _b;
        m_trDefault.FindChild("Line").FindChild("LineRight2").GetComponent<UISprite>().enabled = _b;
    }

	/**
	* 이름 : IsDestroyedBuilding
	* 설명 : 빌딩의 "안드로메다"여부 확인
	*/	
    void IsDestroyedBuilding(bool _b)
    {
        // True razes the building: it sets the DESTROY state, clears restoring, zeros hp, asks the
        // server for stage info, puts a razed model under this building on the Scene layer, and
        // hides the building's own mesh.
        MeshRenderer mr = gameObject.GetComponent<MeshRenderer>();

        if (_b)
        {
            m_bBuilldingState = CONSTANT.E_BUILLDING_STATE.DESTROY;
            doing_restore = false;
            hp = 0;
            Singleton<MDNetwork>.Instance.WebRequestStageinfo((int)stage_idx, PlayerData.instance.battleDifficulty);
            //초토화..

            m_goDestroyed = Instantiate(Resources.Load("enviroment/world map/destroyed")) as GameObject;
            m_goDestroyed.transform.parent = transform;
            m_goDestroyed.transform.localPosition = new Vector3(0f, 0f, 0.1f);
            m_goDestroyed.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
            m_goDestroyed.transform.localScale = Vector3.one;
            m_goDestroyed.layer = LayerMask.NameToLayer("Scene");
            // Only the razed model and its direct children are moved to the Scene layer; deeper
            // descendants keep the prefab's layer.
            for(int i = 0; i < m_goDestroyed.transform.childCount; i++) {
                m_goDestroyed.transform.GetChild(i).gameObject.layer = LayerMask.NameToLayer("Scene");
            }

            mr.enabled = false;
        }
        else
        {
            mr.enabled = true;

            // Unity names an instantiated copy with a "(Clone)" suffix, so this finds the razed
            // model made above; only the first such child is removed per call.
            if (transform.FindChild("destroyed(Clone)"))
            {
                GameObject go = transform.FindChild("destroyed(Clone)").gameObject;
                Destroy(go);
            }
        }
    }

    public void SwitchNextTargetIcon()
    {
        // Exactly one building, the stage after StageManager's current one, shows the next-target
        // marker.
        if ((int)Singleton<StageManager>.Instance.currentStageID + 1 == (int)stage_idx)
        {
            m_goNextTarget.gameObject.SetActive(true);
        }
        else
        {
            m_goNextTarget.gameObject.SetActive(false);
        }
    }

	/**
	* 이름 : InitUI
	* 설명 : UI 관련 오브젝트 초기화
	*/	
    private void InitUI()
    {
        // Setup runs once per building: later calls from Rebuild and NoClearStage skip everything,
        // because the board transform is already cached.
        if (m_trRootBuildInfo == null)
        {
            GameObject go = Instantiate(Resources.Load("Prefabs/building board/buildInfo")) as GameObject;
            go.transform.parent = transform;
            Vector3 localPos = go.transform.localPosition;
            localPos = Vector3.zero;
            // Harvest buildings, whose stage value is a multiple of 12, place the board further
            // forward in z, and one stage uses its own offset.
            if ((int)stage_idx % 12 == 0)
            {
                if(stage_idx == StageID.Act2_12) {
                    localPos.z = 0.95f;
                }
                else localPos.z = 0.65f;
            }
            else
            {
                localPos.z = 0.34f;
            }
            go.transform.localPosition = localPos;

            m_trRootBuildInfo = transform.FindChild("buildInfo(Clone)");

            m_StateGoList = new List<GameObject>();

            m_BuildingInfoSlideMenu = GameObject.Find("04 - SubUI").transform.FindChild("57 - BuildingInfoSlideMenu").GetComponent<BuildingInfoSlideMenu>();

            // Only the first five board children are state panels; any later children are not
            // searched by the label and sprite lookups.
            int indexCount = 5;
            for (int i = 0; i < m_trRootBuildInfo.childCount; i++)
            {
                if (i < indexCount)
                    m_StateGoList.Add(m_trRootBuildInfo.GetChild(i).gameObject);
            }

            string objectName = gameObject.name;
            // The object name after its first three characters must start with a digit and
            // continue with digits from its third character. For example, a remainder of "2_5"
            // gives 2 and 5, which select BUILDING_NOCLEAR_ICON[1] and BUILLDING_ICON[1, 4]. Any
            // other format throws.
            objectName = objectName.Substring(3);
            int objectName2 = int.Parse(objectName.Substring(0, 1));
            int objectName3 = int.Parse(objectName.Substring(2));

            m_goHarvestNormal = m_trRootBuildInfo.FindChild("HarvestNormal").gameObject;
            m_goHarvestActive = m_trRootBuildInfo.FindChild("HarvestActive").gameObject;

            m_trDefault = m_trRootBuildInfo.FindChild("Default");
            m_trDestroy = m_trRootBuildInfo.FindChild("Destroy");
            m_trUpgrade = m_trRootBuildInfo.FindChild("Upgrade");
            m_trRestore = m_trRootBuildInfo.FindChild("Restore");
            m_trInvasion = m_trRootBuildInfo.FindChild("Invasion");
            m_goLineLeft = m_trRootBuildInfo.FindChild("LineLeft").gameObject;

            m_goNextTarget = m_trRootBuildInfo.FindChild("NextTargetStage").gameObject;
            m_goNextTarget.SetActive(false);
            m_goClearIcon = m_trRootBuildInfo.FindChild("ClearIcon").gameObject;
            m_goClearIcon.GetComponent<UISprite>().spriteName = CONSTANT.BUILDING_NOCLEAR_ICON[objectName2 - 1];

            //트윈 버튼 초기화. 2014.07.22
            m_trTweenSelectBtn = m_trRootBuildInfo.FindChild("Tween_selectBtn");
            m_tpHudLeftButton = m_trTweenSelectBtn.FindChild("btn_left_battle").GetComponent<TweenPosition>();
            m_twHudRightButton = m_trTweenSelectBtn.FindChild("btn_right_Info").GetComponent<TweenPosition>();
            // Both tween buttons send their messages to this building's object, so their handlers
            // are the public methods here.
            m_trTweenSelectBtn.FindChild("btn_left_battle").GetComponent<UIButtonMessage>().target = this.gameObject;
            m_trTweenSelectBtn.FindChild("btn_right_Info").GetComponent<UIButtonMessage>().target = this.gameObject;
            m_v3TweenFixLeftPostion = m_tpHudLeftButton.to;
            m_v3TweenFixRightPostion = m_twHudRightButton.to;

            // tileType에 따른 틸트 버튼(업그레이드 가능 건물 체크)
            for (int i = 0; i < CONSTANT.BUILDING_CAN_UPGRADE.Length; i++)
            {
                if (objectName == CONSTANT.BUILDING_CAN_UPGRADE[i])
                {
                    ShowUpgradeIcon(true);
                    m_showUpgradeIcon = true;
                    break;
                }
                else
                {
                    ShowUpgradeIcon(false);
                    m_showUpgradeIcon = false;
                }
            }
            m_trTweenSelectBtn.gameObject.SetActive(false);

            GS_SpriteName = m_trRootBuildInfo.FindChild("Sprite_buildingIcon").GetComponent<UISprite>();
            GS_SpriteName.spriteName = CONSTANT.BUILLDING_ICON[objectName2 - 1, objectName3 - 1];

            // 스케일에 따른 텍스트 느낌의 보정
            GameObject goTmp = m_trDefault.transform.Find("Label_Level").gameObject; 
            m_kScale.Add(goTmp);
            goTmp = m_trDestroy.transform.Find("Label_Level").gameObject;
            m_kScale.Add(goTmp);
            goTmp = m_trUpgrade.transform.Find("Lebel_Num").gameObject;
            m_kScale.Add(goTmp);
            goTmp = m_trRestore.transform.Find("Lebel_Num").gameObject;
            m_kScale.Add(goTmp);
            goTmp = m_trInvasion.transform.Find("Lebel_Num").gameObject;
            m_kScale.Add(goTmp);
            // 수확 아이콘
            GameObject goHavestIconNomal = null;
            GameObject goHavestIconActive = null;
            // Only these four harvest stages get harvest icons, a click handler and a sound; for
            // other buildings the harvest objects get no collider or click handler, and the sound
            // path stays empty.
            if (stage_idx == StageID.Act1_12)
            {
                goHavestIconNomal = Instantiate(Resources.Load("Prefabs/UI/harvest effect key")) as GameObject;
                goHavestIconActive = Instantiate(Resources.Load("Prefabs/UI/harvest effect key active")) as GameObject;
                m_strHarvestActiveAudioRes = "Sounds/misc/key_increase";
            }
            else if (stage_idx == StageID.Act2_12)
            {
                goHavestIconNomal = Instantiate(Resources.Load("Prefabs/UI/harvest effect essence")) as GameObject;
                goHavestIconActive = Instantiate(Resources.Load("Prefabs/UI/harvest effect essence active")) as GameObject;
                m_strHarvestActiveAudioRes = "Sounds/misc/essence_increase";
            }
            else if (stage_idx == StageID.Act3_12)
            {
                goHavestIconNomal = Instantiate(Resources.Load("Prefabs/UI/harvest effect medal")) as GameObject;
                goHavestIconActive = Instantiate(Resources.Load("Prefabs/UI/harvest effect medal active")) as GameObject;
                m_strHarvestActiveAudioRes = "Sounds/misc/Pickup_GemBells14";
            }
            else if (stage_idx == StageID.Act5_12)
            {
                goHavestIconNomal = Instantiate(Resources.Load("Prefabs/UI/harvest effect box")) as GameObject;
                goHavestIconActive = Instantiate(Resources.Load("Prefabs/UI/harvest effect box active")) as GameObject;
                m_strHarvestActiveAudioRes = "Sounds/misc/adventure_result";
            }
            if (goHavestIconNomal != null)
            {
                goHavestIconNomal.transform.parent = m_goHarvestNormal.transform;
                goHavestIconActive.transform.parent = m_goHarvestActive.transform;
                goHavestIconNomal.transform.localPosition = Vector3.zero;
                goHavestIconActive.transform.localPosition = Vector3.zero;

                m_goHarvestNormal.AddComponent<UIButtonMessage>().target = this.gameObject;
                m_goHarvestNormal.GetComponent<UIButtonMessage>().functionName = "On_HarvestClick";
                // The idle icon is made clickable with a collider and a message to
                // On_HarvestClick; both icons start hidden until Rebuild decides.
                m_goHarvestNormal.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);

                m_goHarvestActive.gameObject.SetActive(false);
                m_goHarvestNormal.gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Multiplies the current scale, so ratios build on each other: 25 to 50 and then 50 to 30
    /// leaves the labels at 1.2 times their first scale.
    /// </summary>
    public void CaculateZoomRatio(float fRatio) {
        foreach(GameObject go in m_kScale) {
            go.transform.localScale *= fRatio;
        }
    }
}
