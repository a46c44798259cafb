/*
 * Represents one skill description card. SetSkill_Unit picks sprite names and the localized label
 * from the unit and skill enums. Critical hits use a fixed icon in skillname_icon, other skills
 * use skillicon named after the skill, and Set_Alpha keeps only the matching icon visible. Rebuild
 * resets the card and plays first_CameOut, which eases UnitObj and SkillObj to their target
 * transforms, and SkillDescManager advances timer.
 */
using System.Collections;
using UnityEngine;

public class SkillDescUI : MonoBehaviour
{
	public GameObject UnitObj;
	public Transform UnitObj_TargetPos;
	public GameObject SkillObj;
	public Transform SkillObj_TargetPos;
	public SkillTag skillTAG;
	public UnitID unitID;
	public SkillID skillID;
	public UISprite Background;
	public UISprite Frame;
	public UISprite uniticon;
	public UILabel skillname_label;
	public UISprite skillname_icon;
	public UISprite skillicon;
	public float timer;
	public bool bfirstShow;
	public float Alpha_value = 1f;

	public void SetSkill_Unit(EUnitID _EUnitID, SkillID _SkillID, SkillTag _SkillTag)
	{
		skillTAG = _SkillTag;
		// Enum-to-enum cast by underlying value; the sprite names below append the enum member
		// names as text.
		unitID = (UnitID)_EUnitID;
		skillID = _SkillID;
		uniticon.spriteName = "ingame_skill_character_" + unitID;
		Background.spriteName = "ingame_skill_tag_" + skillTAG;
		Frame.spriteName = "ingame_skill_tag_frame_" + skillTAG;
		if (skillID == SkillID.critical)
		{
			skillname_icon.spriteName = "critical_bloodeffect";
			skillname_label.text = Localization.instance.Get(skillID.ToString());
		}
		else
		{
			skillname_label.text = Localization.instance.Get(skillID.ToString());
			skillicon.spriteName = skillID.ToString();
		}
	}

	public void Rebuild()
	{
		Set_Alpha(1f);
		timer = 0f;
		first_CameOut();
		// Setting bfirstShow stops SkillDescManager.OnUpdate from replaying the slide-in each
		// frame.
		bfirstShow = true;
	}

	public void Set_Scale(float _scale)
	{
		base.gameObject.transform.localScale = new Vector3(_scale, _scale, _scale);
	}

	/// <summary>
	/// Which icon slot shows depends on skillID from the last SetSkill_Unit call; the other slot is
	/// forced to 0 whatever _alpha is.
	/// </summary>
	public void Set_Alpha(float _alpha)
	{
		Alpha_value = _alpha;
		uniticon.alpha = _alpha;
		Background.alpha = _alpha;
		Frame.alpha = _alpha;
		if (skillID == SkillID.critical)
		{
			skillname_icon.alpha = _alpha;
			skillname_label.alpha = _alpha;
			skillicon.alpha = 0f;
		}
		else
		{
			skillname_icon.alpha = 0f;
			skillname_label.alpha = _alpha;
			skillicon.alpha = _alpha;
		}
	}

	public void first_CameOut()
	{
		Hashtable hashtable = new Hashtable();
		hashtable.Add("Position", UnitObj_TargetPos.localPosition);
		hashtable.Add("islocal", true);
		// The unit part eases over 1 s and the skill part over 0.8 s, both with easeOutExpo.
		hashtable.Add("time", 1f);
		hashtable.Add("easetype", iTween.EaseType.easeOutExpo);
		hashtable.Add("loop", iTween.LoopType.none);
		iTween.MoveTo(UnitObj, hashtable);
		Hashtable hashtable2 = new Hashtable();
		hashtable2.Add("Position", SkillObj_TargetPos.localPosition);
		hashtable2.Add("islocal", true);
		hashtable2.Add("time", 0.8f);
		hashtable2.Add("easetype", iTween.EaseType.easeOutExpo);
		hashtable2.Add("loop", iTween.LoopType.none);
		iTween.MoveTo(SkillObj, hashtable2);
	}
}
