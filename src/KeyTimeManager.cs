/// <summary>
/// Counts up to three minutes while the player holds fewer keys than max_key and the tax tutorial
/// is done, firing KeyTimerEvent when set and restarting from 0. Full keys, or a value outside 0 to
/// 180, reset the count to 0.
/// </summary>
public class KeyTimeManager {
	public delegate void Callback_KeyTimerEvent();
	public Callback_KeyTimerEvent KeyTimerEvent;

    private float _seconds;	
	
	public void Init() {	
		if (_seconds == 0) {
			GameMain.instance._keytimeMan.Seconds = 3 * 60;
		}
	}
	
	public void ClearCallbacks() {
		KeyTimerEvent = null;
	}
	
	public void OnUpdate(float deltaTime) {
		if(PlayerData.instance.key < PlayerData.instance.max_key) {
			if(_seconds >= 0 && _seconds < 3 * 60) {
				if(PlayerData.instance.TaxTutorialDone) {
					_seconds += deltaTime;
					if (_seconds >= 3 * 60) {
						_seconds = 0;
						if (KeyTimerEvent != null) {
							KeyTimerEvent();
						}
					}
				}
			}
			else {
				_seconds = 0;
			}
		}
		else {
			_seconds = 0;
		}
	}
	
	public float Seconds {
		get {
			return _seconds;
		}
		set {
			_seconds = value;
		}
	}
}
