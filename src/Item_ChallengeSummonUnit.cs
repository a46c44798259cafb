/*
 * Challenge-mode list entry for a summon unit. Init completes the inherited setup and finds
 * missing child widgets, SetUnitInfo stores stats and builds a CharactorUI to pick the rarity
 * sprite, and a click forwards this item to the ChallengeMode found in base.Init.
 */
using UnityEngine;

public class Item_ChallengeSummonUnit : Item_ChallengeParent 
{
	/// <summary>
	/// 유닛이 죽었을때 보여줄 스프라이트. 처음엔 비활성화시킨다.
	/// </summary>
	public UISprite		m_SpriteDisable;

	bool				m_isCharacterDeath;

	/// <summary>
	/// 캐릭터 UI를 들고 있는 아이템입니다
	/// </summary>
	public CharactorUI m_characterUI;
	
	bool    m_bSpriteActive;

	public override void Init()
	{
		// base.Init routes button clicks to Onclick and finds m_ChallengeMode, which Onclick
		// needs.
		base.Init();
		
		if(m_SpriteRarity == null)
		{
			m_SpriteRarity = transform.Find("rarity").GetComponent<UISprite>();
		}
		
		if(m_LabelLevel == null)
		{
			m_LabelLevel = transform.Find("level").GetComponent<UILabel>();
		}
		
		if(m_SpriteIcon == null)
		{
			m_SpriteIcon = transform.Find("Sprite_unit").GetComponent<UISprite>();
		}

		if(m_SpriteDisable == null)
		{
			m_SpriteDisable = transform.Find("Sprite_disable").GetComponent<UISprite>();
		}

		GetSetDeadSprite = false;
		E_ChallengeUnitFlag = CONSTANT.E_CHALLANGE_UNITLIST_FLAG.CHALLENGE_SUMMON_UNIT;

		// The list index comes from the object name after its first four characters, e.g. "Unit7"
		// gives 7; a shorter or non-numeric name throws.
		UnitItemIndexNum = int.Parse(name.Remove(0,4));
	}

	public override void SetUnitInfo(string _name, int _wholeIdx, int _slot, int _level, string _slotName, int _rarity,   float _hp, 
	                        		 float _atk, float _def, float _addHp, float _addAtk, float _addDef)
	{
		Name = _name;
		WholeIdx = _wholeIdx;
		Slot = _slot;
		Level = _level;
		SlotName = _slotName;
		Rarity = _rarity;
		Hp = _hp;
		Atk = _atk;
		Def = _def;
		AddHp = _addHp;
		AddAtk = _addAtk;
		AddDef = _addDef;

		// Slot is cast to EUnitID for both the CharactorUI and the icon sprite name.
		m_characterUI = new CharactorUI(WholeIdx, (EUnitID)Slot, (Rarity)Rarity, Level, 0f, true, 0);
		m_characterUI.Set_Stat(Hp, Atk, Def, Diligence.Easygoing, Intelligence.Dull, Physical.Active, Courage.Brave);
		m_characterUI.Set_ADDStat(AddHp, AddAtk, AddDef, 1f);
		
		Rarity unitRarity = m_characterUI.rarity;
		
		m_SpriteRarity.spriteName = m_characterUI.Set_Rarity(unitRarity);
		m_LabelLevel.text = "Lv" + Level.ToString();
		m_SpriteIcon.spriteName = CharactorUI.ConvertUI((EUnitID)Slot);
	}

	/// <summary>
	/// Only stores a flag and does not touch the disable sprite, which SetDeadSprite toggles.
	/// </summary>
	public bool GetSetDeadSprite
	{
		get { return m_bSpriteActive;	}
		set { m_bSpriteActive = value;	}
	}

	public bool SetDeadSprite
    {
        set
        {
            m_SpriteDisable.gameObject.SetActive(value);
        }
    }


	/// <summary>
	/// 선택된 유닛 색 변경
	/// </summary>
	public override void SelectUnit()
	{
		m_SpriteRarity.color	= SelectColor;
		m_SpriteIcon.color 		= SelectColor;
	}
	
	public override void UnSelectUnit()
	{
		m_SpriteRarity.color	= UnSelectColor;
		m_SpriteIcon.color		= UnSelectColor;
	}
	
	/// <summary>
	/// Onclick the specified _go.
	/// </summary>
	/// <param name="_go">_go.</param>
	public override void Onclick(GameObject _go)
	{
		base.Onclick(_go);
		
		Item_ChallengeSummonUnit item = _go.GetComponent<Item_ChallengeSummonUnit>();
		Item_ChallengeParent challengeItem = item;
		// The item is passed as Item_ChallengeParent, the same type Item_ChallengeUnit sends to
		// this receiver.
		m_ChallengeMode.SendMessage("Receive_ChildItemInfo", challengeItem);
	}
}
