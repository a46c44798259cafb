/*
 * Drives a stack of skill description cards through timed stages. AddSkillDescUI pushes each
 * listed card to its next stage boundary and appends the new card at full alpha and 0.8 scale.
 * OnUpdate then advances each card's timer and fires StepUp as it enters the 2, 3 and 4 second
 * bands or passes 5. StepUp shrinks, fades and tweens a card toward the 2nd, 3rd and 4th slot
 * transforms, and at stage 5 hands it back through RemoveSkillDescUI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillDescManager : MonoBehaviour
{
	public BattleMain battlemain;
	public bool isleft;
	public Transform _2ndPos;
	public Transform _3rdPos;
	public Transform _4thPos;
	/// <summary>
	/// Stage latches shared by all cards: each is set when its stage fires and cleared when the
	/// next stage fires (flag 5 in RemoveSkillDescUI), and a card entering a band while its latch
	/// is set only gets the timer advance.
	/// </summary>
	public bool bsendStempUP2;
	public bool bsendStempUP3;
	public bool bsendStempUP4;
	public bool bsendStempUP5;
	public List<SkillDescUI> ListSkillDescUI = new List<SkillDescUI>();

	public void OnUpdate(float _deltatime)
	{
		for (int i = 0; i < ListSkillDescUI.Count; i++)
		{
			// first_CameOut is replayed every frame until bfirstShow is set, which Rebuild does.
			if (!ListSkillDescUI[i].bfirstShow)
			{
				ListSkillDescUI[i].first_CameOut();
			}
			// Example: a timer at 2.01 with bsendStempUP2 clear moves the card to slot 2 and sets
			// the latch; later frames fail this check and fall to the else branch, which keeps the
			// timer running.
			if (ListSkillDescUI[i].timer >= 2f && ListSkillDescUI[i].timer < 3f && !bsendStempUP2)
			{
				bsendStempUP2 = true;
				StepUp(ListSkillDescUI[i], 2);
				ListSkillDescUI[i].timer += _deltatime;
			}
			else if (ListSkillDescUI[i].timer >= 3f && ListSkillDescUI[i].timer < 4f && !bsendStempUP3)
			{
				bsendStempUP2 = false;
				bsendStempUP3 = true;
				StepUp(ListSkillDescUI[i], 3);
				ListSkillDescUI[i].timer += _deltatime;
			}
			else if (ListSkillDescUI[i].timer >= 4f && ListSkillDescUI[i].timer < 5f && !bsendStempUP4)
			{
				bsendStempUP3 = false;
				bsendStempUP4 = true;
				StepUp(ListSkillDescUI[i], 4);
				ListSkillDescUI[i].timer += _deltatime;
			}
			else if ((double)ListSkillDescUI[i].timer > 5.0 && !bsendStempUP5)
			{
				bsendStempUP4 = false;
				bsendStempUP5 = true;
				StepUp(ListSkillDescUI[i], 5);
			}
			else
			{
				ListSkillDescUI[i].timer += _deltatime;
			}
		}
	}

	/// <summary>
	/// Index 1 and values outside 2 to 5 change nothing.
	/// </summary>
	public void StepUp(SkillDescUI _skillDescUI, int index)
	{
		Vector3 zero = Vector3.zero;
		if (index == 1)
		{
		}
		else if (index == 2)
		{
			_skillDescUI.Set_Scale(0.6f);
			zero = _2ndPos.localPosition;
			// The x coordinate is snapped to the slot first, so the 0.5 s tween only eases y and
			// z.
			_skillDescUI.gameObject.transform.localPosition = new Vector3(zero.x, _skillDescUI.gameObject.transform.localPosition.y, _skillDescUI.gameObject.transform.localPosition.z);
			Hashtable hashtable = new Hashtable();
			hashtable.Add("Position", zero);
			hashtable.Add("islocal", true);
			hashtable.Add("time", 0.5f);
			hashtable.Add("easetype", iTween.EaseType.easeOutExpo);
			hashtable.Add("loop", iTween.LoopType.none);
			iTween.MoveTo(_skillDescUI.gameObject, hashtable);
		}
		else if (index == 3)
		{
			_skillDescUI.Set_Alpha(0.5f);
			zero = _3rdPos.localPosition;
			Hashtable hashtable2 = new Hashtable();
			hashtable2.Add("Position", zero);
			hashtable2.Add("islocal", true);
			hashtable2.Add("time", 0.5f);
			hashtable2.Add("easetype", iTween.EaseType.easeOutExpo);
			hashtable2.Add("loop", iTween.LoopType.none);
			iTween.MoveTo(_skillDescUI.gameObject, hashtable2);
		}
		else if (index == 4)
		{
			_skillDescUI.Set_Alpha(0.3f);
			zero = _4thPos.localPosition;
			// Cancels a still-running move, such as the stage 3 tween, before starting the move to
			// _4thPos.
			iTween.Stop(_skillDescUI.gameObject);
			Hashtable hashtable3 = new Hashtable();
			hashtable3.Add("Position", zero);
			hashtable3.Add("islocal", true);
			hashtable3.Add("time", 0.5f);
			hashtable3.Add("easetype", iTween.EaseType.easeOutExpo);
			hashtable3.Add("loop", iTween.LoopType.none);
			iTween.MoveTo(_skillDescUI.gameObject, hashtable3);
		}
		else if (index == 5)
		{
			iTween.Stop(_skillDescUI.gameObject);
			RemoveSkillDescUI(_skillDescUI);
		}
	}

	/// <summary>
	/// Example: cards at timers 1.2 and 3.5 become 2 and 4 and, if their latches are clear, move to
	/// slots 2 and 4 before the new card is appended; timers of 5 or more are left unchanged.
	/// </summary>
	public void AddSkillDescUI(SkillDescUI _skillDescUI)
	{
		for (int i = 0; i < ListSkillDescUI.Count; i++)
		{
			if (ListSkillDescUI[i].timer >= 0f && ListSkillDescUI[i].timer < 2f)
			{
				ListSkillDescUI[i].timer = 2f;
			}
			else if (ListSkillDescUI[i].timer >= 2f && ListSkillDescUI[i].timer < 3f)
			{
				ListSkillDescUI[i].timer = 3f;
			}
			else if (ListSkillDescUI[i].timer >= 3f && ListSkillDescUI[i].timer < 4f)
			{
				ListSkillDescUI[i].timer = 4f;
			}
			else if (ListSkillDescUI[i].timer >= 4f && ListSkillDescUI[i].timer < 5f)
			{
				ListSkillDescUI[i].timer = 5f;
			}
		}
		for (int j = 0; j < ListSkillDescUI.Count; j++)
		{
			if (ListSkillDescUI[j].timer >= 2f && ListSkillDescUI[j].timer < 3f && !bsendStempUP2)
			{
				bsendStempUP2 = true;
				StepUp(ListSkillDescUI[j], 2);
			}
			else if (ListSkillDescUI[j].timer >= 3f && ListSkillDescUI[j].timer < 4f && !bsendStempUP3)
			{
				bsendStempUP2 = false;
				bsendStempUP3 = true;
				StepUp(ListSkillDescUI[j], 3);
			}
			else if (ListSkillDescUI[j].timer >= 4f && ListSkillDescUI[j].timer < 5f && !bsendStempUP4)
			{
				bsendStempUP3 = false;
				bsendStempUP4 = true;
				StepUp(ListSkillDescUI[j], 4);
			}
			else if ((double)ListSkillDescUI[j].timer > 5.0 && !bsendStempUP5)
			{
				bsendStempUP4 = false;
				bsendStempUP5 = true;
				StepUp(ListSkillDescUI[j], 5);
			}
		}
		ListSkillDescUI.Add(_skillDescUI);
		_skillDescUI.Set_Alpha(1f);
		_skillDescUI.Set_Scale(0.8f);
	}

	public void RemoveSkillDescUI(SkillDescUI _skillDescUI)
	{
		GameObject tobackobj = _skillDescUI.gameObject;
		ListSkillDescUI.Remove(_skillDescUI);
		// Stage state is reset before the object is returned to OBJFACTORY, under the left or
		// right ID chosen by isleft.
		_skillDescUI.bfirstShow = false;
		_skillDescUI.timer = 0f;
		if (isleft)
		{
			battlemain.OBJFACTORY.ReturnIngameUI(EIngameuiID.PID_SKILLDESC_LEFT, ref tobackobj);
		}
		else
		{
			battlemain.OBJFACTORY.ReturnIngameUI(EIngameuiID.PID_SKILLDESC_RIGHT, ref tobackobj);
		}
		// Clearing the stage 5 latch lets the next card past 5 seconds be removed.
		bsendStempUP5 = false;
	}

	public void Set_Alpha(float _alpha)
	{
		for (int i = 0; i < ListSkillDescUI.Count; i++)
		{
			ListSkillDescUI[i].Set_Alpha(_alpha);
		}
	}

	public void ClearSkillDescUI()
	{
		// Only empties the list; the objects, their timers and the latches stay as they are.
		ListSkillDescUI.Clear();
	}
}
