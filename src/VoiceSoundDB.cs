/*
 * Maps each VoiceEventType to a list of voice GameObjects edited in the inspector; both lookups
 * scan listVoiceSoundData in order and use the first entry with the event type.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class 	VoiceSoundData{
	public VoiceEventType 				voiceEventType;
	public List<GameObject> 			listVoiceObj = new List<GameObject>();

	public VoiceSoundData(VoiceEventType _voiceEventType){
		voiceEventType = _voiceEventType;
		listVoiceObj.Clear();
	}
}

[System.Serializable]
public class VoiceSoundDB : MonoBehaviour
{
	public List<VoiceSoundData> listVoiceSoundData = new List<VoiceSoundData>();

	//////////////////////////////////////////////////
	
	public VoiceSoundData GetVoiceSoundData(VoiceEventType _voiceEventType){
		foreach(VoiceSoundData data in listVoiceSoundData){
			if(data.voiceEventType == _voiceEventType){
				return data;
			}
		}
		return null;
	}
	// Call!
	public GameObject GetVoiceAudioObj(VoiceEventType _voiceEventType, int index){
		VoiceSoundData data = null;
		
		foreach(VoiceSoundData vData in listVoiceSoundData){
			if(vData.voiceEventType == _voiceEventType){
				data = vData;
				break;
			}
		}

		// Null when the event has no entry or index is not below the count; a negative index is
		// not caught here and makes the List indexer throw.
		if(data != null && data.listVoiceObj.Count > index){
			GameObject pack = data.listVoiceObj[index];
			
			return pack;
		}
		return null;
	}


}
