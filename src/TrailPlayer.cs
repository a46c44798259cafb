using UnityEngine;
/// <summary>
/// 트레일 재생기.
/// 캐릭터의 attack 등 모션에 트레일러 컴포넌트를 달고 해당 모션이 수행되는 프레임에 play 오브젝트를 활성/비활성화 시킨다
/// </summary>
public class TrailPlayer : MonoBehaviour
{
	private AnimationClip _animation;
	private AnimationState _animationState;

	#region fields
	public string animationName = string.Empty;
	
	// in seconds.
	public float _startTimeSec;
	public float _endTimeSec;

	// interval [0.0, 1.0]. the values to compare to.
	private float _startN;
	private float _endN;

	// interval [0.0, 1.0]. update each frame based on the time deltatime.
	private float _time;
	private float _prevTime;
	
	private float _prevAnimTime;
	private float animationBaseFrame = 30.0f;
	
	// [_startTimeSec, _endTimeSec]. control the trails.
	public TrailMaker[] _trails;

	public bool autoSettingTrailMaker = true;

	// first frame.
	private bool _firstFrame = true;
	#endregion

    private bool isInit;

	#region unity funcs
	void Start()
	{
		// This uses the legacy Animation component on the same object. The clip must exist under
		// animationName or under "attack".
		_animation = animation.GetClip(animationName);
        
        if (_animation == null)
        {
            Debug.LogError("You writen wrong animation name for Trail : " + gameObject.name + "   ani name : " + animationName);
            animationName = "attack";
            _animation    = animation.GetClip(animationName);
        }
        // Seconds are converted to a normalized 0..1 position, with a base of 30 frames per
        // second. Example: a 60-frame clip (30 fps, 2 s) with _startTimeSec 0.5 gives 0.5 * 30 /
        // 60 = 0.25.
        float totalFrame   = _animation.frameRate * _animation.length;
		_startN = _startTimeSec * animationBaseFrame / (totalFrame);
		_endN = _endTimeSec * animationBaseFrame / (totalFrame);

		// This uses _animation.name, because animationName may have been replaced by "attack"
		// above.
		_animationState = animation[_animation.name];

		if (autoSettingTrailMaker)
		{
            _trails = GetComponentsInChildren<TrailMaker>();
            foreach (TrailMaker trail in _trails)
            {
                trail.Emit = false;
            }
		}
	}

	void Update()
	{
		// animation is stopped.
		if (!animation.IsPlaying(animationName))
		{
            // isInit makes the reset run once per stop, not on every frame while the animation is
            // stopped.
            if (isInit)
                return;

			isInit = true;
			_firstFrame = true;
			_time = 0.0f;
			_prevTime = 0.0f;
			_prevAnimTime = 0.0f;
			foreach (TrailMaker trail in _trails)
			{
				trail.Emit = false;
			}
			return;
		}
		
		// add time. the base time is normalizedTime not animationState.time do to animate speed problem.
		_time += _animationState.normalizedTime - _prevAnimTime ;

		// because time makes to large num. so, if over [1.0f], minus 1.0f. 
        if (_time > 1.0f || _firstFrame)
        {
            // On the first frame _prevAnimTime is 0, so _time already equals normalizedTime and
            // must not be wrapped.
            if (!_firstFrame)
            {
                _time -= 1;
            }
            _firstFrame = false;
        }

        // The triggers are edge-based and fire only on the frame that crosses the mark. If both
        // marks are crossed in the same frame, only the start fires.
        if (_prevTime < _startN && _time >= _startN)
        { 
            foreach (TrailMaker trail in _trails)
            {
                trail.Emit = true;
                // Reapply to the speed of the animation has changed.
                trail.animationSpeed = _animationState.speed;
            }
        }
        else if (_prevTime < _endN && _time >= _endN)
        {
            foreach (TrailMaker trail in _trails)
            {
                trail.Emit = false;
                // Reapply to the speed of the animation has changed.
                trail.animationSpeed = _animationState.speed;
            }
        }

		_prevTime = _time;
        _prevAnimTime = _animationState.normalizedTime;

		// Clearing isInit lets the next stop reset the state again.
		isInit = false;
	}
	#endregion
}
