using UnityEngine;

/// <summary>
/// Plays a voice clip once when this object starts; it is skipped when no SoundManager exists.
/// </summary>
public class VoiceSoundAutoPlay : MonoBehaviour {

	public VoiceEventType voicetype;
	public int index;

    // For Making Stage 4. And Stage 11.
    // Stage 4 And 11 Want Voice Only off.01-09
    public bool isBGMoff = false;
	// Use this for initialization
	void Start () {
	
		if(SoundManager.instance != null)
        {
            SoundManager.instance.PlayVoiceProcess(voicetype, index, isBGMoff);
        }
	}
	
}
