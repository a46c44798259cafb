/*
 * Stores tutorial steps grouped by tutorial type and finds either a whole group or a single step
 * by type and index. Each TutorialData carries one step's presentation settings: illustrations and
 * their side, name and message keys, an optional image and background, a target object with its
 * anchor and offset, message placement, the confirm button and voice. Both lookups scan the
 * inspector-edited list in order, skip null groups and return null when nothing matches.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class TutorialData_Type {
	public	TutorialType		type = new TutorialType();
	public	List<TutorialData>	data = new List<TutorialData>();
	
	public TutorialData_Type(TutorialType _type){
		type = _type;
	}
}

[System.Serializable]
public class TutorialData 
{
	//봗빾
	public	int				index			= -1;
	public	TutorialType	type					= new TutorialType();
	public	bool			isillust		= true;
	public	string			illustname		= string.Empty;
	public	bool			bleft			= false;
	public	string			name_key		= string.Empty;
	public	string			message_key		= string.Empty;
	public	bool			empty;
	public	bool			bConfirmButton	= true;
	
	//밎렞귩둼궶궥
	public	bool			isillust2		= false;
	public	string			illust2name		= string.Empty;
	public	bool			isillust3		= false;
	public	string			illust3name		= string.Empty;

	public	bool			isimage			= false;
	public	UIAtlas			imageAtlas;
	public	string			imageSpritename	= string.Empty;

	public	bool			isbg			= false;
	public	Material		BG_material;
	public	bool			effect_circle;
	
	
	

	public	bool			targetObj_ismain= false;
	public	GameObject		TargetObject;
	public	UIAnchor.Side	targetObj_Anchor= UIAnchor.Side.Center;
	public	Vector2			TargetPos		= Vector2.zero;
	
	
	public	bool			sort_topleft	= false;
	public	bool			sort_topright	= false;
	public	bool			messagePosUP	= false;
	
    public  bool            isVoice         = false;
    public  VoiceEventType  voicetype;
    public  int             voiceindex;
}

[System.Serializable]
public class TutorialDB : MonoBehaviour
{
	public List<TutorialData_Type> listTutorialDB = new List<TutorialData_Type>();
	
	public TutorialData_Type GetTutorialData_Type(TutorialType _type){
		foreach(TutorialData_Type data in listTutorialDB){
			if(data != null){
				if(data.type == _type){
					return data;
				}
			} 
		}
		return null;
	}
	
	/// <summary>
	/// A matching group that lacks the index does not end the search. Later groups with the same
	/// type are checked too, and the first step found wins.
	/// </summary>
	public TutorialData GetTutorialData(TutorialType _type, int _index){
		foreach(TutorialData_Type data in listTutorialDB){
			if(data != null){
				if(data.type == _type){
					foreach(TutorialData data2 in data.data){
						if(data2.index == _index){
							return data2;
						}
					}
				}
			} 
		}
		return null;
	}
}
