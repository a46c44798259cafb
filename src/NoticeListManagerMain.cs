/*
 * Keeps a fixed pool of notice row objects in sync with a shared notice list and reacts to notice
 * clicks. Awake registers the first instance as the static instance and binds it to the notice
 * data. Start fills the rows through Rebuild, and Update counts down each shown notice's circle
 * timer and hides its circle at zero. OnInvasion and OnBandit find a stage or dungeon under the
 * InGame Root scene and ask its manager to zoom to it. Check_AbleExamUnit flags units that can
 * take an exam, adds or removes the Exam base notice, and rebuilds the rows after each change.
 */
using UnityEngine;
using System.Collections.Generic;

public class NoticeListManagerMain : MonoBehaviour
{
    /// <summary>
    /// Notice data the rows are built from; set in Awake, either created here or reused from
    /// NoticeListsMain.instance.
    /// </summary>
    public NoticeListsMain noticLists;

    /// <summary>
    /// Pre-placed row objects in display order. Update parses each row's name as an index into the
    /// notice list, so the names must be integer strings.
    /// </summary>
    public List<GameObject> ObjList = new List<GameObject>();
    
    void Awake()
    {
        // Only the first manager to wake becomes the instance and binds to the notice data; later
        // copies leave noticLists unset.
        if (Instance == null)
        {
            Instance = this;

            // ListManager is assigned before Init, so the new list already points back at this
            // manager when Init runs.
            if (NoticeListsMain.instance == null)
            {
                noticLists = new NoticeListsMain();
                noticLists.ListManager = this;
                noticLists.Init();
            }
            else
            {
                // An existing notice list is kept as it is; only its ListManager is redirected to
                // this manager, and Init is not called again.
                noticLists = NoticeListsMain.instance;
                noticLists.ListManager = this;
            }
        }
    }

    static NoticeListManagerMain Instance = null;

    public static NoticeListManagerMain instance
    {
        get { return Instance; }
    }

    // Use this for initialization
    public void Start()
    {
        Rebuild();
    }
    
    // Update is called once per frame
    public void Update()
    {
        for (int i = 0; i < ObjList.Count; ++i)
        {
            if (noticLists.NoticeList.Count > i)
            {
                // The notice is chosen by the number in the row's name, not by i; the Count check
                // above only compares against the loop position.
                NoticeMain NMain = noticLists.NoticeList[int.Parse(ObjList[i].name)];
                if (NMain.circletime > 0)
                {
                    // Counts down in seconds and clamps at zero, so the == 0 test below also
                    // catches the frame where the timer runs out.
                    NMain.circletime -= Time.deltaTime;

                    if (NMain.circletime <= 0)
                        NMain.circletime = 0;
                }
                if (NMain.circletime == 0)
                {
                    // Once the timer is zero the row's circle child is hidden, checking active
                    // first so it is only switched off once.
                    GameObject circleObj = Utilities.Find(ObjList[i].transform, "item circle").gameObject;
                    if (circleObj.active == true)
                        circleObj.SetActiveRecursively(false);
                }
            }
        }
    }

    public void Rebuild()
    {
        // Every row is hidden first, so rows left without a notice stay hidden after the rebuild.
        foreach (GameObject Obj in ObjList)
        {
            Obj.SetActiveRecursively(false);
        }
        
        // In machine, unit search or unit search place mode no rows are shown at all.
        if (PlayerData.instance.machinemode == false && PlayerData.instance.unitsearchmode == false && PlayerData.instance.unitsearchplacemode == false)
        {
            noticLists.NoticeCount = noticLists.NoticeList.Count;

            for (int i = 0; i < noticLists.NoticeCount; ++i)
            {
                // Notices beyond the pool size get no row: with 5 rows and 7 notices, notices 5
                // and 6 are not shown.
                if (i < ObjList.Count)
                {
                    ObjList[i].SetActiveRecursively(true);

                    UISprite Sprite = Utilities.FindComponent<UISprite>(ObjList[i].transform, "base_icon");
                    Sprite.alpha = 1;
                    Sprite.spriteName = noticLists.NoticeList[i].SpriteName;

                    UILabel Label = Utilities.FindComponent<UILabel>(ObjList[i].transform, "base_label");
                    Label.alpha = 1;
                    Label.text = Localization.instance.Get(noticLists.NoticeList[i].LocalizeKey);

                    UIButtonMessage FunctionMessage = Utilities.FindComponent<UIButtonMessage>(ObjList[i].transform, "base_icon");
                
                    if (noticLists.NoticeList[i].FunctionTarget != null)
                    {
                        FunctionMessage.target = noticLists.NoticeList[i].FunctionTarget;
                    }
                    else
                    {
                        // A notice without a target falls back to the "01 - Menu" object, and that
                        // object is stored on the notice so later rebuilds reuse it.
                        noticLists.NoticeList[i].FunctionTarget = GameObject.Find("01 - Menu");
                        FunctionMessage.target = noticLists.NoticeList[i].FunctionTarget;
                    }
                        
                    FunctionMessage.functionName = noticLists.NoticeList[i].FunctionName;

                    // thisObj is the base_icon object that carries the click message.
                    noticLists.NoticeList[i].thisObj = FunctionMessage.gameObject;

                }
            }
        }
    }

    /// <summary>
    /// Number of OnInvasion calls since the last wrap; picks which invasion stage, counted from the
    /// end of the list, is zoomed to next.
    /// </summary>
    public int OnInvasion_click = 0;

    public void OnInvasion()
    {
        StageID StageIdx = StageID.Start;

        int Count = PlayerData.instance.InvasionStage_List.Count;
        // Walks the list from the last entry backwards: with 3 stages, clicks 0, 1 and 2 give
        // indices 2, 1 and 0; the fourth click gives -1, resets the counter and returns to index
        // 2.
        int nInex = Count - 1 - OnInvasion_click;

        if (nInex < 0)
        {
            OnInvasion_click = 0;
            nInex = Count - 1 - OnInvasion_click;
        }

        StageIdx = PlayerData.instance.InvasionStage_List[nInex].stageID;

        GameObject selectobj = null;        

        GameObject inGameRoot = SceneManager.Instance.GetScene("InGame Root");
        StageManager invasion = inGameRoot.transform.Find("00 - Table/StageManager").GetComponent<StageManager>();
                
        if (invasion == null)
        {
            Debug.LogError("Not Found Nod : InGame Root/00 - Table/StageManager");
            return;
        }

        // If no stage matches, selectobj stays null and is still passed to Set_StageZoom.
        foreach (StageUI stage in invasion.stages)
        {
            if(stage.stage_idx == StageIdx)
            {
                selectobj = stage.gameObject;
                break;
            }
        }

        // firstzoomin is cleared before each zoom request.
        PlayerData.instance.firstzoomin = false;
        invasion.Set_StageZoom(selectobj);

        // Incremented after the zoom, so after a wrap the counter stands at 1 for the next click.
        OnInvasion_click++;
    }

    public void OnBandit()
    {
        DungeonID DungeonIdx = DungeonID.Start;

        // The dungeon to zoom to is the bandit timer's current location.
        DungeonIdx = GameMain.instance._banditTimerMan._WhereBandit;

        GameObject selectobj = null;

        GameObject inGameRoot = SceneManager.Instance.GetScene("InGame Root");
        DungeonManager bandit = inGameRoot.transform.Find("00 - Table/DungeonManager").GetComponent<DungeonManager>();
                
        if (bandit == null)
        {
            Debug.LogError("Not Found Nod : InGame Root/00 - Table/DungeonManager");
            return;
        }

        // As in OnInvasion, when no dungeon matches, null is passed to Set_DungeonZoom.
        foreach (DungeonUI dungeon in bandit.dungeons)
        {
            if (dungeon.dungeon_idx == DungeonIdx)
            {
                selectobj = dungeon.gameObject;
                break;
            }
        }

        PlayerData.instance.firstzoomin = false;
        bandit.Set_DungeonZoom(selectobj);
    }

    public void Check_AbleExamUnit()
    {
        int i = 0;
        int ExamCount = 0;

        // Runs only in the Main scene and only when a NoticeListManager exists. Its list of Notice
        // objects is separate from this manager's NoticeMain list and is read here for ExamTimer
        // notices.
        if (NoticeListManager.instance != null && SceneChangeManager.instance != null && SceneChangeManager.instance.CurrentSceneID == SceneID.Main)
        {
            List<Notice> NoticeList = NoticeListManager.instance.noticLists.NoticeList;

            // The inner scan over all WholeUnitIdx slots is repeated once per masterUnitDic entry,
            // so a unit can be counted several times; below, only whether ExamCount is zero
            // matters.
            for (; i < PlayerData.instance.masterUnitDic.Count; i++)
            {
                CharactorUI WareUnit = null;

                for (int idx = 0; idx < PlayerData.instance.WholeUnitIdx; idx++)
                {
                    // GetCharactorUI fills WareUnit by ref; slots where it returns false are
                    // skipped.
                    if (PlayerData.instance.GetCharactorUI(idx, ref WareUnit))
                    {
                        if (CharactorUI.Check_CanExam((UnitID)WareUnit.unitID, WareUnit.lev) == true)
                        {
                            bool isentered = true;

                            // A unit that already has an ExamTimer notice is not flagged again.
                            foreach (Notice nNotice in NoticeList)
                            {
                                if (nNotice.Type == NoticeType.ExamTimer && nNotice.ExamNotice_WholeIdx == WareUnit.WholeIdx)
                                {
                                    isentered = false;
                                }
                            }

                            if (isentered)
                            {
                                WareUnit.CanExam = true;
                                ExamCount++;
                            }
                        }
                    }
                }
            }

            // Three outcomes: exam-ready units with no ExamTimer notice add the Exam base notice
            // once, while an existing ExamTimer notice or no ready units remove it. Each path
            // rebuilds the rows through ListManager.
            if (ExamCount > 0)
            {
                bool AlreadyHave = false;

                if (noticLists != null)
                {
                    foreach (Notice nNotice in NoticeList)
                    {
                        if (nNotice.Type == NoticeType.ExamTimer)
                        {
                            AlreadyHave = true;
                            break;
                        }
                    }
                }

                if (!AlreadyHave)
                {
                    if (noticLists != null)
                    {
                        bool Ever = false;

                        // Ever keeps a second Exam entry from being added to this manager's list.
                        foreach (NoticeMain nNotice in noticLists.NoticeList)
                        {
                            if (nNotice.ID == BaseNoticeID.Exam)
                            {
                                Ever = true;
                                break;
                            }
                        }

                        if (!Ever)
                        {
                            noticLists.AddBaseNotice(BaseNoticeID.Exam);
                            noticLists.ListManager.Rebuild();
                        }
                    }
                }
                else
                {
                    noticLists.RemoveBaseNotice(BaseNoticeID.Exam);
                    noticLists.ListManager.Rebuild();
                }
            }
            else
            {
                noticLists.RemoveBaseNotice(BaseNoticeID.Exam);
                noticLists.ListManager.Rebuild();
            }
        }
    }
}
