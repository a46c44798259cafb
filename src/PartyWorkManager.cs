/*
 * Tracks one party's timed job in a WorkData instance, counting its seconds down on each OnUpdate
 * call from outside. When the time runs out in a non-Wait state, it reports the level, slot,
 * state, work ratio and members through PartyWorkTimerEvent. It then returns the party to Wait and
 * saves the slot. Init has to run first, because _workdata only exists after ClearCallbacks
 * creates it.
 */
using UnityEngine;
using System.Collections.Generic;


public class PartyWorkManager
{
	public delegate void Callback_PartyWorkTimerEvent(int _worklev, int _partyidx, PartyState _state, float _cool_ratio, List<int> WholindexList);
	
	/// <summary>
	/// Receives the level, slot index, state, work ratio and member indexes when a job ends.
	/// </summary>
	public Callback_PartyWorkTimerEvent PartyWorkTimerEvent;
    /// <summary>
    /// Holds all job state. ClearCallbacks replaces it, which wipes timers, state and slot index
    /// but leaves PartyWorkTimerEvent set.
    /// </summary>
    public WorkData _workdata;
	
	public void Init() { 
		ClearCallbacks();
		this._workdata.seconds = 0;
	}
	
	public void ClearCallbacks() {
        this._workdata = new WorkData();
	}
	
	public void OnUpdate(float deltaTime) {
		// With a second or less left, ticking and completion wait for the main scene.
		if(_workdata.seconds <= 1.0f) {
			if(SceneChangeManager.instance == null || SceneChangeManager.instance.CurrentSceneID != ESceneID.MAIN) {
				return;
			}
		}
		
		// A cheat flag matching the current state zeroes the timer, so the job completes this
		// frame.
		if(GameMain.instance.bTrainingCheat == true && this.State == PartyState.Training) {
			_workdata.seconds = 0;
		}
		else if(GameMain.instance.bStudyCheat == true && this.State == PartyState.Study) {
			_workdata.seconds = 0;
		}
		else if(GameMain.instance.bExploreCheat == true && this.State == PartyState.Explorer) {
			_workdata.seconds = 0;
		}

		if(_workdata.seconds > 0)
		{
			_workdata.seconds -= deltaTime;
			// While Lazy is set, time also piles into bad_seconds, lowering the reported ratio.
			if(_workdata.Lazy == true) {
				_workdata.bad_seconds += deltaTime;
			}
		}

		// Runs once per job: it reports, sets the state to Wait, clears the slot stat and saves.
		// For example, with startTime 600 and bad_seconds 200, workRatio is (600 - 200) / 600.
		// With no bad seconds it is 1.0.
		if (this.State != PartyState.Wait && _workdata.seconds <= 0) {
			float workRatio = 0f;
			float startTime = WorkData.Get_StartTime(this.State, Worklevel);

            if (_workdata.bad_seconds <= 0)
                workRatio = 1.0f;
            else
                workRatio = (startTime - _workdata.bad_seconds) / startTime;

			if(this.PartyWorkTimerEvent != null) {
                // 캐릭터가 완료되었음을 알리는 이벤트 호출
				PartyWorkTimerEvent(Worklevel, Index, State, workRatio, _workdata.WholindexList);
			}
			// Switching to Wait after reporting keeps this block from running again. The slot stat
			// is then zeroed and saved to the server in network mode, or locally otherwise.
			State = PartyState.Wait;
			PlayerData.instance.PartyslotStat[Index] = 0;
			if(GameMain.instance.bNetworkPlayerData == true) {
				PlayerData.instance.Save_PartySlot_NET();
			} else {
				PlayerData.instance.Save_PartySlot();
			}

			_workdata.seconds = 0;
		}
		// Wait time counts up to a cap of 300 seconds and is reset to 0 whenever a job runs.
		if(this.State == PartyState.Wait && _workdata.wait_seconds < 300f) {
			_workdata.wait_seconds += deltaTime;
			if(_workdata.wait_seconds >= 300f) {
                _workdata.wait_seconds = 300f;
			}
		}
		else if(this.State != PartyState.Wait) {
			_workdata.wait_seconds = 0f;
		}
	}
	
	public float Seconds {
		get {
			return _workdata.seconds;
		}
		set {
			// Starting a new duration clears lazy tracking and bad_seconds, so the next job's
			// ratio starts at 1.0.
			_workdata.delta_Lazy_seconds = 0;
			_workdata.Lazy = false;
			_workdata.bad_seconds = 0;
			_workdata.seconds = value;
		}
	}
	
	public float Wait_Seconds {
		get {
			return _workdata.wait_seconds;
		}
		set {
            _workdata.wait_seconds = value;
		}
	}
	
	public int Index {
		get {
			return _workdata.partyidx;
		}
		set {
			_workdata.partyidx = value;
		}
	}
	
	public PartyState State {
		get {
			return _workdata.State;
		}
		set {
			_workdata.State = value;
		}
	}
	
	public float AVG_Level {
		get {
			return _workdata.AVG_Level;
		}
		set {
			_workdata.AVG_Level = value;
		}
	}
	
	public Diligence AVG_Diligence {
		get {
			return _workdata.AVG_Diligence;
		}
		set {
			_workdata.AVG_Diligence = value;
		}
	}
	
	public Intelligence AVG_Intelligence {
		get {
			return _workdata.AVG_Intelligence;
		}
		set {
			_workdata.AVG_Intelligence = value;
		}
	}
	
	public Physical AVG_Physical {
		get {
			return _workdata.AVG_Physical;
		}
		set {
			_workdata.AVG_Physical = value;
		}
	}
	
	public Courage AVG_Courage {
		get {
			return _workdata.AVG_Courage;
		}
		set {
			_workdata.AVG_Courage = value;
		}
	}
	
	/// <summary>
	/// Together with State, this picks the start time that the work ratio is measured against.
	/// </summary>
	public int Worklevel {
		get {
			return _workdata.Worklevel;
		}
		set {
			_workdata.Worklevel = value;
		}
	}
}
