/*
 * Looks up background clips in a list by name or by position, first match wins.
 */
using UnityEngine;
using System.Collections.Generic;

public class BGSoundDB : MonoBehaviour {
	
	
	public List<AudioClip> listAudioClip = new List<AudioClip>();
	
	public AudioClip GetAudioClip(string audioClipName)
	{
		foreach(AudioClip _audioClip in listAudioClip)
		{
			if(_audioClip.name == audioClipName)
			{
				return _audioClip;
			}
		}
		
		return null;
	}
	
	
	/// <summary>
	/// Returns listAudioClip[index] when index is in range, otherwise null rather than throwing.
	/// </summary>
	public AudioClip GetAudioClip(int index)
	{
		for (int i = 0; i < listAudioClip.Count; i++)
		{
			if(i == index)
			{
				return listAudioClip[i];
			}
		}
		
		return null;
	}
}
