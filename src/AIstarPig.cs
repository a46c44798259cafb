/*
 * Drives a star pig with a coroutine state machine: a master loop keeps starting the coroutine
 * whose name matches the current State value and waits for it to end. Idle and RandomMove hand off
 * to each other, using wander points collected from a sibling container. A star click calls
 * SetRunToStarItme, which switches the pig to RunToStar. Reaching the star raises the StarPig
 * experience bar, collects the star and plays Victory before the pig returns to Idle. Each state
 * coroutine writes the next state itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AIstarPig : MonoBehaviour
{
    private StarPig m_starPig                            = null;

    private StarItemForStarPig m_targetStar              = null;
    private NavMeshAgent agent                           = null;
    private Animation m_animation                        = null;
    private Vector3 m_v3StarPos; 
    /// <summary>
    /// Wander targets, filled once by InitUI from the children of the sibling "PigRandomPos"
    /// container.
    /// </summary>
    private List<Transform> m_pigRandomPosList           = new List<Transform>();
    
    #region [나머지 대한 필요 알고리즘 & 애니메이션 딕셔너리] 
    /// <summary>
    /// AI 나머지 대한 필요 알고리즘 
    /// </summary>
    public StarItemForStarPig GS_TargetStar {
        get {
            return this.m_targetStar;
        }
        set {
            this.m_targetStar = value;
        }
    }

    private AnimationName m_aniName;
    public AnimationName GS_AnimationName {
        get {
            return this.m_aniName;
        }
        set {
            this.m_aniName = value;
        }
    }

    State m_state;
    public State GS_State {
        get {
            return this.m_state;
        }
        set {
            this.m_state    = value;
        }
    }

    public enum AnimationName {
        idle = 0,
        idle2,
        run,
        victory
    };

    public enum State {
        Idle = 0,
        RunToStar,
        RandomMove,
        Victory
    };
    #endregion
    
    #region [초기화]
    /// <summary>
    /// Unity stops coroutines when the object is disabled, so each enable resets the target and
    /// state and starts the loop again.
    /// </summary>
    void OnEnable() {
        Init();
    }

    public void Init() { 
        InitUI();
        agent       = this.GetComponent<NavMeshAgent>();
        m_animation = this.GetComponent<Animation>();

        GS_TargetStar           = null;
        GS_State                = State.Idle;
        
        StartCoroutine(FSM());
    }

    // 필요 컴포넌트 초기화 
    private void InitUI() {
        // Guarded by m_starPig so the wander list is built only on the first enable; without the
        // guard, later enables would add the same points again.
        if(m_starPig == null) {
            m_starPig = transform.GetComponent<StarPig>();

            if(transform.parent.FindChild("PigRandomPos")) {
                Transform _trContainer = transform.parent.FindChild("PigRandomPos");
                for(int i = 0; i < _trContainer.childCount; i++) {
                    // Each child is expected to carry a MeshRenderer; it is hidden so the markers
                    // stay invisible while their positions are used.
                    MeshRenderer _mr = _trContainer.GetChild(i).GetComponent<MeshRenderer>();
                    _mr.enabled = false;
                    m_pigRandomPosList.Add(_mr.transform);
                }
            }
        }
    }

    #endregion[모든 부가 메세지]
    /// <summary>
    /// 스테이지 UI 터치가 가능하면 그 스테이지에 있는 스타를 먹으러 간다.
    /// </summary>
    /// <param name="_trPos"></param>
    public void SetRunToStarItme(StarItemForStarPig _trPos) {
        GS_TargetStar           = _trPos;
        GS_State                = State.RunToStar;
    }

    #region[상태관리 FSM]
    
    /// <summary>
    /// State names double as coroutine method names, so each State member must match an IEnumerator
    /// below exactly; the state is read again only after the current coroutine finishes.
    /// </summary>
    IEnumerator FSM() {
        while (true) {
            yield return StartCoroutine(GS_State.ToString());
        }
    }

    IEnumerator Idle() {
        bool idleLoop       = true;
        int randSeed        = Random.Range(0, 2);
        // Three zeros and one 1, so idle2 is chosen one time in four.
        int[] aniArr        = {0, 0 , 0, 1};
        int randSeedAni     = Random.Range(0, aniArr.Length);
        GS_AnimationName    = (aniArr[randSeedAni] == 1 ? AnimationName.idle2 : AnimationName.idle);

        float fixTime       = Time.time;
        // Integer Random.Range excludes the upper bound, so the pig idles 5 to 20 whole seconds
        // before wandering.
        int randTime        = Random.Range(5, 21);
           
        while(idleLoop) {
            // An outside state change, such as a star click, ends the idle loop after one more
            // frame.
            if(GS_State != State.Idle) {
                idleLoop = false;
            }
                      
            if(Time.time - fixTime >= randTime) {
                idleLoop    = false;
                GS_State    = State.RandomMove;    
            }
            
            m_animation.Play(GS_AnimationName.ToString());
            yield return null;
        }
    }
    
    IEnumerator Victory() {
        GS_AnimationName        = AnimationName.victory;
        m_animation.Play(GS_AnimationName.ToString());

        while(m_animation.isPlaying) {
            yield return null;
        }
        GS_State                = State.Idle;
    }

    IEnumerator RunToStar() {
        GS_AnimationName        = AnimationName.run;
        bool RunLoop            = true;

        while(RunLoop) {
            // The target position is read again every frame, so a new star assigned mid-run
            // redirects the pig; this loop does not watch GS_State and exits only on arrival.
            float distance      = Vector3.Distance(transform.position, GS_TargetStar.transform.position);
            agent.SetDestination(GS_TargetStar.transform.position);
            m_animation.Play(GS_AnimationName.ToString());
            // Arrival means the distance truncates to 0, that is, under one unit, and the agent
            // has no path left; 0.8 counts, 1.2 does not.
            if((int)distance == 0 && !agent.hasPath) {
                m_starPig.SetPigExpBar(0.01f);
                GS_TargetStar.GainStar();
                GS_State = State.Victory;
                RunLoop = false;
            }
            yield return null;
        }
    }

    IEnumerator RandomMove() {
        GS_AnimationName        = AnimationName.run;

        int randSeed            = Random.Range(0, m_pigRandomPosList.Count);
        float rndPosX           = m_pigRandomPosList[randSeed].transform.position.x;
        float rndPosZ           = m_pigRandomPosList[randSeed].transform.position.z;
        // Keeps the pig's own height and takes only X and Z from the marker; expects at least one
        // wander point in the list.
        Vector3 randPos         = new Vector3(rndPosX, this.transform.position.y, rndPosZ);

        bool RunLoop            = true;
        while(RunLoop) {
            float distance      = Vector3.Distance(transform.position, randPos);
            // Leaves when another caller changes the state, for example to RunToStar.
            if(GS_State != State.RandomMove) {
                RunLoop = false;
            }

            if((int)distance == 0 && !agent.hasPath) {
                RunLoop = false;
                GS_State = State.Idle;
            }

            agent.SetDestination(randPos);
            m_animation.Play(GS_AnimationName.ToString());
            yield return null;
        }
    }
    #endregion[상태관리 FSM]
}
