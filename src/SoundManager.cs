/*
 * Keeps one audio hub that survives scene loads and plays three kinds of sound: looping background
 * music on BGSound, short effects on a pool of five sources, and voice lines spawned as child
 * objects. An effect source counts as busy while its clip is non-null. Each effect play starts a
 * coroutine that waits out the clip, clears it, and calls ReturnBGMSound to restore the music only
 * when no effect and no voice remains. Voices may mute or lower the music first, and the same
 * check restores it when they end. Clips listed in listAudioClip have their playback position
 * saved when the music switches, so they can resume later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour
{
	// 배경음
	public AudioSource BGSound;
	/// <summary>
	/// A clip's position in this list is its key into listAudioClip_Time, and lookups by name take
	/// the first match.
	/// </summary>
	public List<AudioClip> listAudioClip = new List<AudioClip>();
	/// <summary>
	/// Holds the saved playback time in seconds for each clip of listAudioClip, at the same index.
	/// Awake rebuilds it with one 0 per clip, so it has to stay the same length as listAudioClip.
	/// </summary>
	public List<float> listAudioClip_Time = new List<float>();
	[SerializeField]
	private float _fadeSpeed = 2f;
	/// <summary>
	/// NonSerialized keeps these volumes out of the Inspector, so each run starts at the values
	/// written here. The inBattle flag chooses between the two whenever the music volume is set or
	/// restored.
	/// </summary>
	[NonSerialized]
	public float _volumeBGM = 0.3f; // 배경음 볼륨값
	[NonSerialized]
	public float _volumeBattleBGM = 0.3f; // 배경음 볼륨값

	// 효과음
	public AudioSource SESound;
	/// <summary>
	/// Sources two to five are used only while the ones before them are busy. When all five hold a
	/// clip, a new effect takes over SESound.
	/// </summary>
	public AudioSource SESound2;
	public AudioSource SESound3;
	public AudioSource SESound4;
	public AudioSource SESound5;
	[NonSerialized]
	public float _volumeSE = 1f; // 효과음 볼륨값
	/// <summary>
	/// Holds the pending end coroutine for each effect source, so that a new play or StopSEAudio
	/// can run its cleanup at once by advancing it by hand.
	/// </summary>
	private IEnumerator SE1SoundStopRutin = null;
	private IEnumerator SE2SoundStopRutin = null;
	private IEnumerator SE3SoundStopRutin = null;
	private IEnumerator SE4SoundStopRutin = null;
	private IEnumerator SE5SoundStopRutin = null;

	public GameObject VoiceParant;
	private IEnumerator VoiceStopRutin = null;
	public VoiceSoundDB voiceDB;
	/// <summary>
	/// The voice object now playing, or null. While it is set, the effect end routines leave the
	/// music volume alone.
	/// </summary>
	private GameObject _PrevVoiceObj = null;

	/// <summary>
	/// Set by PlayBGMAudioProcess and by each GameObject overload of PlayVoiceProcess, and read by
	/// every music volume change.
	/// </summary>
	private bool inBattle = false;

	private static SoundManager Instance = null;
	public static SoundManager instance { get { return Instance; } }

	void Awake()
	{
		// The first instance survives scene loads and sizes the saved-time list. Any later copy
		// fails the check below and destroys itself, so the first instance keeps its state.
		if (Instance == null)
		{
			DontDestroyOnLoad(gameObject);
			Instance = this;
			// Cleared first so the list ends up with exactly one zero per clip, even if the
			// Inspector had already filled it.
			listAudioClip_Time.Clear();
			for (int i = 0; i < listAudioClip.Count; i++)
			{
				listAudioClip_Time.Add(0f);
			}
		}

		if (Instance != this)
		{
			Destroy(gameObject);
		}
	}

	private bool bTitleSet = false;
	private bool bMainSet = false;
	private bool bBattleSet = false;

	/// <summary>
	/// Each frame, moves this object to a fixed position for the Title level, the Main progress
	/// screen and the Main battle screen. The three flags make each move happen once per change of
	/// screen, and in Main nothing moves while SceneChangeManager.instance is null.
	/// </summary>
	void Update()
	{
		if (Application.loadedLevelName == "Title")
		{
			if (bTitleSet == false)
			{
				bTitleSet = true;
				bMainSet = false;
				bBattleSet = false;
				transform.localPosition = new Vector3(0f, 0f, 0f);
			}
		}
		else if (Application.loadedLevelName == "Main")
		{
			if (SceneChangeManager.instance == null)
			{

			}
			else if (SceneChangeManager.instance.CurrentSceneID == SceneID.Progress)
			{
				if (bMainSet == false)
				{
					bTitleSet = false;
					bMainSet = true;
					bBattleSet = false;
					transform.localPosition = new Vector3(0f, 0f, -190f);
				}
			}
			else if (SceneChangeManager.instance.CurrentSceneID == SceneID.BattleScene)
			{
				if (bBattleSet == false)
				{
					bTitleSet = false;
					bMainSet = false;
					bBattleSet = true;
					transform.localPosition = new Vector3(-40f, 10f, 70f);
				}
			}
		}
	}

	/// <summary>
	/// Saves the outgoing clip's time if that clip is in listAudioClip, then loops the new clip at
	/// the normal or battle volume. With isResume the new clip starts at its saved time, otherwise
	/// at 0. For example, leaving clip A at 42.5 s and later calling with A and isResume true plays
	/// A from 42.5 s.
	/// </summary>
	public void PlayBGMAudioProcess( AudioClip clip, bool isResume = false, bool _inBattle = false )
	{
		if (clip != null && BGSound != null && BGSound.clip != clip)
		{
			inBattle = _inBattle;

			// The time is saved before the clip is replaced, because after the assignment
			// BGSound.time refers to the new clip.
			if (BGSound.clip != null)
			{
				int index = GetIndex(BGSound.clip.name);
				if (index > -1)
				{
					listAudioClip_Time[index] = BGSound.time;
				}
			}

			BGSound.Stop();
			BGSound.clip = clip;
			BGSound.loop = true;
			if (inBattle)
			{
				BGSound.volume = _volumeBattleBGM;
			}
			else
			{
				BGSound.volume = _volumeBGM;
			}

			if (isResume == true)
			{
				int index = GetIndex(BGSound.clip.name);
				if (index > -1)
				{
					BGSound.time = listAudioClip_Time[index];
				}
			}
			else
			{
				BGSound.time = 0;
			}

			BGSound.Play();
		}
		else if (clip != null && BGSound != null)
		{
			// This branch handles the clip that is already set: it is still stopped and replayed,
			// so its position is saved first and then restored with isResume, otherwise it
			// restarts from 0.
			inBattle = _inBattle;
			if (BGSound.clip != null)
			{
				int index = GetIndex(BGSound.clip.name);
				if (index > -1)
				{
					listAudioClip_Time[index] = BGSound.time;
				}
			}

			BGSound.Stop();
			BGSound.clip = clip;
			BGSound.loop = true;
			if (inBattle)
			{
				BGSound.volume = _volumeBattleBGM;
			}
			else
			{
				BGSound.volume = _volumeBGM;
			}

			if (inBattle)
			{
				BGSound.volume = _volumeBattleBGM;
			}
			else
			{
				BGSound.volume = _volumeBGM;
			}

			if (isResume == true)
			{
				int index = GetIndex(BGSound.clip.name);
				if (index > -1)
				{
					BGSound.time = listAudioClip_Time[index];
				}
			}
			else
			{
				BGSound.time = 0;
			}

			BGSound.Play();
		}
	}

	/// <summary>
	/// Sets the volume directly without changing _volumeBGM or _volumeBattleBGM, so the next
	/// ReturnBGMSound or music switch replaces it.
	/// </summary>
	public void SetPlayBGMAudioVolume(float _BGvolume)
	{
		if (BGSound != null)
		{
			BGSound.volume = _BGvolume;
		}
	}

	public void StopBGMAudio()
	{
		if (BGSound)
		{
			BGSound.Stop();
		}
	}

	/// <summary>
	/// Plays an effect at _volumeSE on the first source with no clip, checking SESound through
	/// SESound5 in that order. With all five busy it cuts off SESound and reuses it. Nothing
	/// happens when clip is null.
	/// </summary>
	public void PlaySEAudioProcess(AudioClip clip, bool isBGMoff = false)
	{
		if (clip != null && SESound != null && SESound.clip == null)
		{
			// Advancing the end coroutine by hand runs the part after its wait at once, which
			// clears the source's clip and may restore the music volume. The coroutine was already
			// started, so when its own wait ends it finds the iterator finished.
			if (SE1SoundStopRutin != null)
			{
				SE1SoundStopRutin.MoveNext();
				SE1SoundStopRutin = null;
			}

			SESound.Stop();

			if (SESound.clip != clip)
			{
				SESound.clip = clip;
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _volumeSE;

				SESound.Play();
			}
			else
			{
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _volumeSE;

				SESound.Play();
			}

			// The wait length comes from the clip just assigned. WaitForSeconds is scaled by
			// Time.timeScale.
			SE1SoundStopRutin = SE1SoundEnd_ProcessBGMSound(SESound.clip.length);
			StartCoroutine(SE1SoundStopRutin);
		}
		else if (clip != null && SESound2 != null && SESound2.clip == null)
		{
			if (SE2SoundStopRutin != null)
			{
				SE2SoundStopRutin.MoveNext();
				SE2SoundStopRutin = null;
			}

			SESound2.Stop();
			if (SESound2.clip != clip)
			{
				SESound2.clip = clip;
				SESound2.time = 0;
				SESound2.loop = false;
				SESound2.volume = _volumeSE;

				SESound2.Play();
			}
			else
			{
				SESound2.time = 0;
				SESound2.loop = false;
				SESound2.volume = _volumeSE;

				SESound2.Play();
			}
			SE2SoundStopRutin = SE2SoundEnd_ProcessBGMSound(SESound2.clip.length);
			StartCoroutine(SE2SoundStopRutin);
		}
		else if (clip != null && SESound3 != null && SESound3.clip == null)
		{
			if (SE3SoundStopRutin != null)
			{
				SE3SoundStopRutin.MoveNext();
				SE3SoundStopRutin = null;
			}

			SESound3.Stop();
			if (SESound3.clip != clip)
			{
				SESound3.clip = clip;
				SESound3.time = 0;
				SESound3.loop = false;
				SESound3.volume = _volumeSE;

				SESound3.Play();
			}
			else
			{
				SESound3.time = 0;
				SESound3.loop = false;
				SESound3.volume = _volumeSE;

				SESound3.Play();
			}

			SE3SoundStopRutin = SE3SoundEnd_ProcessBGMSound(SESound3.clip.length);
			StartCoroutine(SE3SoundStopRutin);
		}
		else if (clip != null && SESound4 != null && SESound4.clip == null)
		{
			if (SE4SoundStopRutin != null)
			{
				SE4SoundStopRutin.MoveNext();
				SE4SoundStopRutin = null;
			}

			SESound4.Stop();
			if (SESound4.clip != clip)
			{
				SESound4.clip = clip;
				SESound4.time = 0;
				SESound4.loop = false;
				SESound4.volume = _volumeSE;

				SESound4.Play();
			}
			else
			{
				SESound4.time = 0;
				SESound4.loop = false;
				SESound4.volume = _volumeSE;

				SESound4.Play();
			}

			SE4SoundStopRutin = SE4SoundEnd_ProcessBGMSound(SESound4.clip.length);
			StartCoroutine(SE4SoundStopRutin);
		}
		else if (clip != null && SESound5 != null && SESound5.clip == null)
		{
			if (SE5SoundStopRutin != null)
			{
				SE5SoundStopRutin.MoveNext();
				SE5SoundStopRutin = null;
			}

			SESound5.Stop();
			if (SESound5.clip != clip)
			{
				SESound5.clip = clip;
				SESound5.time = 0;
				SESound5.loop = false;
				SESound5.volume = _volumeSE;

				SESound5.Play();
			}
			else
			{
				SESound5.time = 0;
				SESound5.loop = false;
				SESound5.volume = _volumeSE;

				SESound5.Play();
			}

			SE5SoundStopRutin = SE5SoundEnd_ProcessBGMSound(SESound5.clip.length);
			StartCoroutine(SE5SoundStopRutin);
		}
		else if (clip != null && SESound != null)
		{
			// Every source is busy, so SESound is taken over: its pending end routine runs first
			// and clears its clip, then the new effect replaces it.
			if (SE1SoundStopRutin != null)
			{
				SE1SoundStopRutin.MoveNext();
				SE1SoundStopRutin = null;
			}

			SESound.Stop();

			if (SESound.clip != clip)
			{
				SESound.clip = clip;
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _volumeSE;

				SESound.Play();
			}
			else
			{
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _volumeSE;

				SESound.Play();
			}

			SE1SoundStopRutin = SE1SoundEnd_ProcessBGMSound(SESound.clip.length);
			StartCoroutine(SE1SoundStopRutin);
		}
	}

	/// <summary>
	/// Chooses a source and falls back to SESound the same way as the overload above, but plays at
	/// _SEvolume and leaves _volumeSE unchanged.
	/// </summary>
	public void PlaySEAudioProcess(AudioClip clip, float _SEvolume, bool isBGMoff)
	{
		if (clip != null && SESound != null && SESound.clip == null)
		{
			if (SE1SoundStopRutin != null)
			{
				SE1SoundStopRutin.MoveNext();
				SE1SoundStopRutin = null;
			}

			SESound.Stop();
			if (SESound.clip != clip)
			{
				SESound.clip = clip;
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _SEvolume;

				SESound.Play();
			}
			else
			{
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _SEvolume;

				SESound.Play();
			}
			SE1SoundStopRutin = SE1SoundEnd_ProcessBGMSound(SESound.clip.length);
			StartCoroutine(SE1SoundStopRutin);
		}
		else if (clip != null && SESound2 != null && SESound2.clip == null)
		{
			if (SE2SoundStopRutin != null)
			{
				SE2SoundStopRutin.MoveNext();
				SE2SoundStopRutin = null;
			}

			SESound2.Stop();
			if (SESound2.clip != clip)
			{
				SESound2.clip = clip;
				SESound2.time = 0;
				SESound2.loop = false;
				SESound2.volume = _SEvolume;

				SESound2.Play();
			}
			else
			{
				SESound2.time = 0;
				SESound2.loop = false;
				SESound2.volume = _SEvolume;

				SESound2.Play();
			}
			SE2SoundStopRutin = SE2SoundEnd_ProcessBGMSound(SESound2.clip.length);
			StartCoroutine(SE2SoundStopRutin);
		}
		else if (clip != null && SESound3 != null && SESound3.clip == null)
		{
			if (SE3SoundStopRutin != null)
			{
				SE3SoundStopRutin.MoveNext();
				SE3SoundStopRutin = null;
			}

			SESound3.Stop();
			if (SESound3.clip != clip)
			{
				SESound3.clip = clip;
				SESound3.time = 0;
				SESound3.loop = false;
				SESound3.volume = _SEvolume;

				SESound3.Play();
			}
			else
			{
				SESound3.time = 0;
				SESound3.loop = false;
				SESound3.volume = _SEvolume;

				SESound3.Play();
			}
			SE3SoundStopRutin = SE3SoundEnd_ProcessBGMSound(SESound3.clip.length);
			StartCoroutine(SE3SoundStopRutin);
		}
		else if (clip != null && SESound4 != null && SESound4.clip == null)
		{
			if (SE4SoundStopRutin != null)
			{
				SE4SoundStopRutin.MoveNext();
				SE4SoundStopRutin = null;
			}

			SESound4.Stop();
			if (SESound4.clip != clip)
			{
				SESound4.clip = clip;
				SESound4.time = 0;
				SESound4.loop = false;
				SESound4.volume = _SEvolume;

				SESound4.Play();
			}
			else
			{
				SESound4.time = 0;
				SESound4.loop = false;
				SESound4.volume = _SEvolume;

				SESound4.Play();
			}
			SE4SoundStopRutin = SE4SoundEnd_ProcessBGMSound(SESound4.clip.length);
			StartCoroutine(SE4SoundStopRutin);
		}
		else if (clip != null && SESound5 != null && SESound5.clip == null)
		{
			if (SE5SoundStopRutin != null)
			{
				SE5SoundStopRutin.MoveNext();
				SE5SoundStopRutin = null;
			}

			SESound5.Stop();
			if (SESound5.clip != clip)
			{
				SESound5.clip = clip;
				SESound5.time = 0;
				SESound5.loop = false;
				SESound5.volume = _SEvolume;

				SESound5.Play();
			}
			else
			{
				SESound5.time = 0;
				SESound5.loop = false;
				SESound5.volume = _SEvolume;

				SESound5.Play();
			}
			SE5SoundStopRutin = SE5SoundEnd_ProcessBGMSound(SESound5.clip.length);
			StartCoroutine(SE5SoundStopRutin);
		}
		else if (clip != null && SESound != null)
		{
			if (SE1SoundStopRutin != null)
			{
				SE1SoundStopRutin.MoveNext();
				SE1SoundStopRutin = null;
			}

			SESound.Stop();
			if (SESound.clip != clip)
			{
				SESound.clip = clip;
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _SEvolume;

				SESound.Play();
			}
			else
			{
				SESound.time = 0;
				SESound.loop = false;
				SESound.volume = _SEvolume;

				SESound.Play();
			}
			SE1SoundStopRutin = SE1SoundEnd_ProcessBGMSound(SESound.clip.length);
			StartCoroutine(SE1SoundStopRutin);
		}
	}

	/// <summary>
	/// After the clip length, clears SESound's clip to mark the source free for PlaySEAudioProcess.
	/// It restores the music volume only when the other four sources are free and no voice object
	/// exists. The routines for sources two to five do the same for their own source.
	/// </summary>
	IEnumerator SE1SoundEnd_ProcessBGMSound(float _SESoundLength)
	{
		yield return new WaitForSeconds(_SESoundLength);

		SESound.clip = null;
		SESound.Stop();

		if (SESound2.clip == null && SESound3.clip == null && SESound4.clip == null && SESound5.clip == null &&
		    _PrevVoiceObj == null)
		{
			ReturnBGMSound();
		}

		// Clears the field so that a later play or StopSEAudio does not advance a routine that has
		// already ended.
		if (SE1SoundStopRutin != null)
		{
			SE1SoundStopRutin = null;
		}
	}

	IEnumerator SE2SoundEnd_ProcessBGMSound(float _SESoundLength)
	{
		yield return new WaitForSeconds(_SESoundLength);

		SESound2.clip = null;
		SESound2.Stop();

		if (SESound.clip == null && SESound3.clip == null && SESound4.clip == null && SESound5.clip == null &&
		    _PrevVoiceObj == null)
		{
			ReturnBGMSound();
		}

		if (SE2SoundStopRutin != null)
		{
			SE2SoundStopRutin = null;
		}
	}

	IEnumerator SE3SoundEnd_ProcessBGMSound(float _SESoundLength)
	{
		yield return new WaitForSeconds(_SESoundLength);

		SESound3.clip = null;
		SESound3.Stop();

		if (SESound.clip == null && SESound2.clip == null && SESound4.clip == null && SESound5.clip == null &&
		    _PrevVoiceObj == null)
		{
			ReturnBGMSound();
		}

		if (SE3SoundStopRutin != null)
		{
			SE3SoundStopRutin = null;
		}
	}

	IEnumerator SE4SoundEnd_ProcessBGMSound(float _SESoundLength)
	{
		yield return new WaitForSeconds(_SESoundLength);

		SESound4.clip = null;
		SESound4.Stop();

		if (SESound.clip == null && SESound2.clip == null && SESound3.clip == null && SESound5.clip == null &&
		    _PrevVoiceObj == null)
		{
			ReturnBGMSound();
		}

		if (SE4SoundStopRutin != null)
		{
			SE4SoundStopRutin = null;
		}
	}

	IEnumerator SE5SoundEnd_ProcessBGMSound(float _SESoundLength)
	{
		yield return new WaitForSeconds(_SESoundLength);

		SESound5.clip = null;
		SESound5.Stop();

		if (SESound.clip == null && SESound2.clip == null && SESound3.clip == null && SESound4.clip == null &&
		    _PrevVoiceObj == null)
		{
			ReturnBGMSound();
		}

		if (SE5SoundStopRutin != null)
		{
			SE5SoundStopRutin = null;
		}
	}

	/// <summary>
	/// Ends every effect at once. The pending end routines run by hand first, then all five sources
	/// are cleared and stopped, and the music volume comes back unless a voice is playing.
	/// </summary>
	public void StopSEAudio()
	{
		if (SESound != null)
		{
			if (SE1SoundStopRutin != null)
			{
				SE1SoundStopRutin.MoveNext();
				SE1SoundStopRutin = null;
			}

			if (SE2SoundStopRutin != null)
			{
				SE2SoundStopRutin.MoveNext();
				SE2SoundStopRutin = null;
			}

			if (SE3SoundStopRutin != null)
			{
				SE3SoundStopRutin.MoveNext();
				SE3SoundStopRutin = null;
			}

			if (SE4SoundStopRutin != null)
			{
				SE4SoundStopRutin.MoveNext();
				SE4SoundStopRutin = null;
			}

			if (SE5SoundStopRutin != null)
			{
				SE5SoundStopRutin.MoveNext();
				SE5SoundStopRutin = null;
			}

			SESound.clip = null;
			SESound.Stop();

			SESound2.clip = null;
			SESound2.Stop();

			SESound3.clip = null;
			SESound3.Stop();

			SESound4.clip = null;
			SESound4.Stop();

			SESound5.clip = null;
			SESound5.Stop();

			if (_PrevVoiceObj == null)
			{
				ReturnBGMSound();
			}
		}
	}

	/// <summary>
	/// Restores only the volume, picking the battle or normal stored level by inBattle; playback
	/// state and position are left as they are.
	/// </summary>
	public void ReturnBGMSound()
	{
		if (inBattle)
		{
			BGSound.volume = _volumeBattleBGM;
		}
		else
		{
			BGSound.volume = _volumeBGM;
		}
	}

	/// <summary>
	/// Looks up the voice prefab for the event and index in voiceDB and plays it with the
	/// non-battle overload. A missing entry is only logged.
	/// </summary>
	public void PlayVoiceProcess(VoiceEventType _VoiceEventType, int index, bool isBGMoff = false)
	{
		GameObject _Voice = voiceDB.GetVoiceAudioObj(_VoiceEventType, index);

		if (_Voice != null)
		{
			PlayVoiceProcess(_Voice, isBGMoff);
		}
		else
		{
			Debug.Log("VoiceObj is null(" + _VoiceEventType + " - " + index + ")");
		}
	}

	/// <summary>
	/// Clears inBattle, destroys any voice still playing, creates the new prefab under VoiceParant
	/// and plays its AudioSource from 0. With isBGMoff, the music's position is saved and its
	/// volume set to 0 while it keeps playing. The end routine restores the volume after the clip
	/// length if no effect is busy.
	/// </summary>
	public void PlayVoiceProcess(GameObject _VoiceObj, bool isBGMoff)
	{
		inBattle = false;

		if (_PrevVoiceObj != null)
		{
			Debug.Log("Voice Stop(" + _PrevVoiceObj.name + ")");
			NGUITools.Destroy(_PrevVoiceObj);
			_PrevVoiceObj = null;
		}

		if (_VoiceObj != null)
		{
			// The old voice is already destroyed and _PrevVoiceObj is null here, so running the
			// pending end routine by hand destroys nothing and may only restore the music volume.
			// Running it after AddChild would destroy the new voice.
			if (VoiceStopRutin != null)
			{
				VoiceStopRutin.MoveNext();
				VoiceStopRutin = null;
			}

			_PrevVoiceObj = NGUITools.AddChild(VoiceParant, _VoiceObj);
			Debug.Log("Voice Play(" + _PrevVoiceObj.name);
			if (_PrevVoiceObj != null)
			{
				AudioSource temp = _PrevVoiceObj.GetComponent<AudioSource>();

				if (temp)
				{
					temp.Stop();

					if (isBGMoff)
					{
						if (BGSound.clip != null)
						{
							int index = GetIndex(BGSound.clip.name);
							if (index > -1)
							{
								listAudioClip_Time[index] = BGSound.time;
							}
						}

						BGSound.volume = 0;
					}

					temp.time = 0;
					temp.Play();

					VoiceStopRutin = VoiceEnd_ProcessBGMSound(temp.clip.length);
					StartCoroutine(VoiceStopRutin);

					Debug.Log("VoiceStopRutin Start");
				}
				else
				{
					Debug.Log(_PrevVoiceObj.name + " is Not Have Audio Source");
				}
			}
			else
			{
				Debug.Log("AddChild is failed");
			}
		}
	}

	// 배틀용
	public void PlayVoiceProcess(GameObject _VoiceObj, float BGMvoulum)
	{
		// Sets inBattle and lowers the music to BGMvoulum instead of muting it, without saving the
		// music's position. The end routine later restores _volumeBattleBGM.
		inBattle = true;

		if (_PrevVoiceObj != null)
		{
			Debug.Log("Voice Stop(" + _PrevVoiceObj.name + ")");
			NGUITools.Destroy(_PrevVoiceObj);
			_PrevVoiceObj = null;
		}

		if (_VoiceObj != null)
		{
			if (VoiceStopRutin != null)
			{
				VoiceStopRutin.MoveNext();
				VoiceStopRutin = null;
			}

			_PrevVoiceObj = NGUITools.AddChild(VoiceParant, _VoiceObj);
			Debug.Log("Voice Play(" + _PrevVoiceObj.name + ")");
			if (_PrevVoiceObj != null)
			{
				AudioSource temp = _PrevVoiceObj.GetComponent<AudioSource>();

				if (temp)
				{
					temp.Stop();
					BGSound.volume = BGMvoulum;

					temp.time = 0;
					temp.Play();

					VoiceStopRutin = VoiceEnd_ProcessBGMSound(temp.clip.length);
					StartCoroutine(VoiceStopRutin);

					Debug.Log("VoiceStopRutin Start");
				}
				else
				{
					Debug.Log(_PrevVoiceObj.name + " is Not Have Audio Source");
				}
			}
			else
			{
				Debug.Log("AddChild is failed");
			}
		}
	}

	/// <summary>
	/// After the voice length, destroys the voice object and restores the music volume when all
	/// five effect sources are free.
	/// </summary>
	IEnumerator VoiceEnd_ProcessBGMSound(float _VoiceLength)
	{
		yield return new WaitForSeconds(_VoiceLength);

		if (_PrevVoiceObj != null)
		{
			NGUITools.Destroy(_PrevVoiceObj);
			_PrevVoiceObj = null;
		}
		if (SESound.clip == null && SESound2.clip == null && SESound3.clip == null && SESound4.clip == null && SESound5.clip == null)
		{
			ReturnBGMSound();
		}

		if (VoiceStopRutin != null)
		{
			VoiceStopRutin = null;
		}
	}

	/// <summary>
	/// Does nothing when no voice object exists. Otherwise it ends the voice at once and restores
	/// the music volume when no effect source is busy.
	/// </summary>
	public void StopVoice()
	{
		if (_PrevVoiceObj != null)
		{
			if (VoiceStopRutin != null)
			{
				VoiceStopRutin.MoveNext();
				VoiceStopRutin = null;
			}

			NGUITools.Destroy(_PrevVoiceObj);
			_PrevVoiceObj = null;

			if (SESound.clip == null && SESound2.clip == null && SESound3.clip == null && SESound4.clip == null && SESound5.clip == null)
			{
				ReturnBGMSound();
			}
		}
	}

	/// <summary>
	/// Clamps the value to 0..1, so 1.4 becomes 1 and -0.2 becomes 0. It stores the result as the
	/// normal music level and applies it to BGSound at once, even while inBattle is true;
	/// _volumeBattleBGM is not changed.
	/// </summary>
	public float defaultBGMvolume
	{
		set
		{
			_volumeBGM = Mathf.Clamp(value, 0, 1);

			if (BGSound != null)
			{
				BGSound.volume = _volumeBGM;
			}
		}

		get
		{
			return _volumeBGM;
		}
	}

	/// <summary>
	/// Clamps the value to 0..1 and applies it at once only to SESound. The other four sources take
	/// the new level on their next play.
	/// </summary>
	public float defaultSEvolume
	{
		set
		{
			_volumeSE = Mathf.Clamp(value, 0, 1);

			if (SESound != null)
			{
				SESound.volume = _volumeSE;
			}
		}

		get
		{
			return _volumeSE;
		}
	}

	/// <summary>
	/// Searches the list by clip name in order and returns the first match, or -1 when none
	/// matches. Of two clips with the same name, only the first gets a saved time.
	/// </summary>
	public int GetIndex(string audioClipName)
	{
		for (int i = 0; i < listAudioClip.Count; i++)
		{
			if (listAudioClip[i].name == audioClipName)
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// Returns the first clip whose name matches, or logs the name and returns null.
	/// </summary>
	public AudioClip GetBGAudioClip(string audioClipName)
	{
		foreach (AudioClip bgAudioClip in listAudioClip)
		{
			if (bgAudioClip.name == audioClipName)
			{
				return bgAudioClip;
			}
		}

		Debug.Log("Cant Find BGClip : " + audioClipName);

		return null;
	}

	/// <summary>
	/// Returns the clip at index when 0 &lt;= index &lt; Count and null otherwise, without
	/// throwing. With three clips, index 3 or -1 gives null.
	/// </summary>
	public AudioClip GetBGAudioClip(int index)		// index를 받아서 찾음
	{
		for (int i = 0; i < listAudioClip.Count; i++)
		{
			if (i == index)
			{
				return listAudioClip[i];
			}
		}

		return null;
	}


}
