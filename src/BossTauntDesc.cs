/*
 * Shows a boss's localized name and taunt line, plays its voice and attaches its particle effect.
 * OnOpen shows the panel parts, Set fills them from the unit, SkipTaunt hands control back to
 * BattleMain, and OnClose hides the parts and destroys the effect.
 */
using UnityEngine;
using System.Collections.Generic; 

public class BossTauntDesc : MonoBehaviour
{
	public BattleMain _main;
	public UILabel _Name;
	public UILabel message;
	public UISprite background;
	public BoxCollider		_Collider;
	
	private GameObject VoiceObj;
	
	public List<GameObject> ListVoiceObj = new List<GameObject>();
	public List<GameObject> ListEffectObj = new List<GameObject>();
	
	private GameObject EffectObj;
	
	public void OnOpen()
	{
		_Name.gameObject.SetActiveRecursively(true);
		message.gameObject.SetActiveRecursively(true);
		background.gameObject.SetActiveRecursively(true);
		_Collider.gameObject.SetActiveRecursively(true);
		VoiceObj = null;
	}
	
	public void Set(BaseUnit _unit)
	{		
		_Name.text = Localization.instance.Get( _unit.unitID.ToString() +"_Name" );
		message.text = Localization.instance.Get( _unit.unitID.ToString() +"_Taunt" );
		
		// The offset from C_Act_Boss_1 selects the entry in both lists; for example, the unit
		// whose ID is C_Act_Boss_1 uses index 0. The offset must fall inside both lists.
		int TauntIdx = (int)_unit.unitID - (int)EUnitID.C_Act_Boss_1;
		
		VoiceObj = ListVoiceObj[TauntIdx];
		
		// A null slot in ListVoiceObj means no voice is played for that boss.
		if(VoiceObj!=null)
		{
			if(SoundManager.instance!=null)
			{
						SoundManager.instance.PlayVoiceProcess(VoiceObj , 0.3f);	//대사 출력 딜레이
			}
		}
		
		GameObject Prefab = null;
					
		Prefab = ListEffectObj[TauntIdx];
		if(Prefab != null)
		{
			// The effect is parented to the unit so that it follows it. EffectObj keeps only the
			// latest instance, and that is the one OnClose destroys.
			EffectObj = NGUITools.AddChild(_unit.gameObject, Prefab);
			EffectObj.transform.localPosition = new Vector3(0,0,0);		//파티클 위치 보정 요거 잘 조절 해주시면 될 겁니다 z 값이 모델하고 겹혀서 뿌려지는 상황
		}
	}
	
	public void SkipTaunt()
	{
		_main.BossTauntDone();
	}
	
	public void OnClose()
	{
		_Name.gameObject.SetActiveRecursively(false);
		message.gameObject.SetActiveRecursively(false);
		background.gameObject.SetActiveRecursively(false);
		_Collider.gameObject.SetActiveRecursively(false);
		
		if(EffectObj!=null)
		{
			NGUITools.Destroy(EffectObj);
		}
		
	}
}
