/*
 * Shows one class combo's unit icons, name and description, and applies that combo's buffs to its
 * units. Rebuild clears the widgets, fills one icon per unit from classComboData, slides both
 * panels in and starts a four-second timer that Update counts down to clear the display. ApplyBuff
 * creates one buff prefab per unit for the combo's ID. For a cavalry charge it first checks the
 * opposing team's combo slots through battleUI, so both teams' combos should be set before buffs
 * are applied.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic; 

public class ClassComboDescUI : MonoBehaviour
{
	public BattleUI battleUI;

	public ClassComboData classComboData;

	public List<UISprite> unitbackgrounds = new List<UISprite>();
	public List<UISprite> uniticons = new List<UISprite>();

	public GameObject UnitObj;
	public Transform  UnitObj_TargetPos;

	public GameObject ComboObj;
	public Transform  ComboObj_TargetPos;

	public UILabel  comboname_label;
	public UILabel  combodesc_label;

	/// <summary>
	/// Seconds left before Update clears the display; zero means no countdown is running.
	/// </summary>
	private float deltatime_Show = 0 ;

	public AudioClip SpeelEffect;

	/// <summary>
	/// Hides every icon slot and clears both labels without touching classComboData or the timer.
	/// </summary>
	public void OnReSet()
	{
		foreach(UISprite ui in unitbackgrounds)
		{
			ui.alpha = 0f;
		}

		foreach(UISprite ui in uniticons)
		{
			ui.alpha = 0f;
		}

		comboname_label.text = string.Empty;
		combodesc_label.text = string.Empty;
	}

	void Update()
	{
		if(deltatime_Show > 0)
		{
			deltatime_Show -= Time.deltaTime;
			// After clearing, the timer is set back to 4, so the clear repeats every four seconds
			// while the component updates.
			if(deltatime_Show <=0)
			{
				deltatime_Show = 0;

				foreach(UISprite ui in unitbackgrounds)
				{
					ui.alpha = 0f;
				}

				foreach(UISprite ui in uniticons)
				{
					ui.alpha = 0f;
				}

				comboname_label.text = string.Empty;
				combodesc_label.text = string.Empty;
				
				deltatime_Show = 4;
			}
		}
	}

	public void Rebuild()
	{
		//Reset
		foreach(UISprite ui in unitbackgrounds)
		{
			ui.alpha = 0f;
		}
		
		foreach(UISprite ui in uniticons)
		{
			ui.alpha = 0f;
		}
		
		comboname_label.text = string.Empty;
		combodesc_label.text = string.Empty;

		// With no data the slot stays blank, and no sound, tween or timer starts.
		if(classComboData != null)
		{
			if(SoundManager.instance != null)
				SoundManager.instance.PlaySEAudioProcess(SpeelEffect, 0.5f, false);

			// Unit i goes into icon slot i, so both sprite lists need at least as many entries as
			// the combo has units. With three units, slots 0 to 2 become visible and the rest stay
			// at alpha 0.
			for(int i = 0; i < classComboData.listClassUnits.Count; i++ )
			{
				unitbackgrounds[i].alpha = 1f;
				
				uniticons[i].alpha = 1f;
				// The icon name ends in the unit ID's enum name. The localization keys below use
				// the combo ID's name plus _Name or _Desc.
				uniticons[i].spriteName = "ingame_skill_character_" + ((UnitID)classComboData.listClassUnits[i].unitID).ToString();
			}

			comboname_label.text = Localization.instance.Get( classComboData.comboID.ToString() + "_Name");
			combodesc_label.text = Localization.instance.Get( classComboData.comboID.ToString() + "_Desc");


			first_CameOut();

			deltatime_Show = 4;
		}
	}

	public void first_CameOut()
	{
		// Both panels tween in local space to their target transforms with an exponential
		// ease-out: the units over 1.5 s and the combo text over 1.0 s.
		Hashtable hash = new Hashtable();
		hash.Add("Position",		UnitObj_TargetPos.localPosition);
		hash.Add("islocal",			true);
		hash.Add("time",			1.5f);
		hash.Add("easetype",		iTween.EaseType.easeOutExpo);
		hash.Add("loop",			iTween.LoopType.none);
		
		iTween.MoveTo(UnitObj, hash);

		Hashtable hash2 = new Hashtable();
		hash2.Add("Position",		ComboObj_TargetPos.localPosition);
		hash2.Add("islocal",		true);
		hash2.Add("time",			1.0f);
		hash2.Add("easetype",		iTween.EaseType.easeOutExpo);
		hash2.Add("loop",			iTween.LoopType.none);
		
		iTween.MoveTo(ComboObj, hash2);
	}

	public void ApplyBuff()
	{
		if (classComboData != null)
		{
			// Every combo except CavalryCharge gives each listed unit its own buff instance owned
			// by that unit. IDs not listed here apply nothing.
			if(classComboData.comboID == ClassComboID.SwordFormation)
			{
				foreach(BaseUnit iter in classComboData.listClassUnits)
				{
					GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/Swordformation_Buff")) as GameObject;
					Swordformation_Buff buff = buffobj.GetComponent<Swordformation_Buff>();
					buff.SetBuffOwner(iter);
					buff.Activate();
				}
			}
			else if(classComboData.comboID == ClassComboID.CavalryCharge)
			{
				// A cavalry charge is cancelled entirely when any of the opposing team's slots
				// holds a Phalanx combo. The two branches differ only in which team's manager they
				// inspect.
				if(classComboData.teamtype == ETeamType.TT_TEAM1)
				{
					bool isFinal = true;

					foreach( ClassComboDescUI descui in battleUI.team2ClassComboDescMan.ListClassComboDescUI)
					{
						if(descui.classComboData != null)
						{
							if(descui.classComboData.comboID == ClassComboID.Phalanx)
							{
								isFinal = false;
							}
						}
					}
					
					// m_team2의 m_unitState가 Phalanx가 아닌 경우
					if( isFinal)
					{
						foreach(BaseUnit iter in classComboData.listClassUnits)
						{
							GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/CavalryCharge_Buff")) as GameObject;
							CavalryCharge_Buff buff = buffobj.GetComponent<CavalryCharge_Buff>();
							buff.SetBuffOwner(iter);
							buff.Activate();
						}
					}
				}
				else if(classComboData.teamtype == ETeamType.TT_TEAM2)
				{
					bool isFinal = true;
					
					foreach( ClassComboDescUI descui in battleUI.team1ClassComboDescMan.ListClassComboDescUI)
					{
						if(descui.classComboData != null)
						{
							if(descui.classComboData.comboID == ClassComboID.Phalanx)
							{
								isFinal = false;
							}
						}
					}
					
					// m_team1의 m_unitState가 Phalanx가 아닌 경우
					if( isFinal)
					{
						foreach(BaseUnit iter in classComboData.listClassUnits)
						{
							GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/CavalryCharge_Buff")) as GameObject;
							CavalryCharge_Buff buff = buffobj.GetComponent<CavalryCharge_Buff>();
							buff.SetBuffOwner(iter);
							buff.Activate();
						}
					}
				}
			}
			else if(classComboData.comboID == ClassComboID.Pentagram)
			{
				foreach(BaseUnit iter in classComboData.listClassUnits)
				{
					GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/Pentagram_Buff")) as GameObject;
					Pentagram_Buff buff = buffobj.GetComponent<Pentagram_Buff>();
					buff.SetBuffOwner(iter);
					buff.Activate();
				}
			}
			else if(classComboData.comboID == ClassComboID.DoublePost)
			{
				foreach(BaseUnit iter in classComboData.listClassUnits)
				{
					GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/DoublePost_Buff")) as GameObject;
					DoublePost_Buff buff = buffobj.GetComponent<DoublePost_Buff>();
					buff.SetBuffOwner(iter);
					buff.Activate();
				}
			}
			else if(classComboData.comboID == ClassComboID.Testudo)
			{
				foreach(BaseUnit iter in classComboData.listClassUnits)
				{
					GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/Testudo_Buff")) as GameObject;
					Testudo_Buff buff = buffobj.GetComponent<Testudo_Buff>();
					buff.SetBuffOwner(iter);
					buff.Activate();
				}
			}
			else if(classComboData.comboID == ClassComboID.Phalanx)
			{
				foreach(BaseUnit iter in classComboData.listClassUnits)
				{
					GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/Phalanx_Buff")) as GameObject;
					Phalanx_Buff buff = buffobj.GetComponent<Phalanx_Buff>();
					buff.SetBuffOwner(iter);
					buff.Activate();
				}
			}
			else if(classComboData.comboID == ClassComboID.VorpalBlade)
			{
				foreach(BaseUnit iter in classComboData.listClassUnits)
				{
					GameObject buffobj = Object.Instantiate(Resources.Load("Prefabs/Buffs/VorpalBlade_Buff")) as GameObject;
					VorpalBlade_Buff buff = buffobj.GetComponent<VorpalBlade_Buff>();
					buff.SetBuffOwner(iter);
					buff.Activate();
				}
			}
		}
	}
}
