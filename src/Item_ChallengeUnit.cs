/*
 * Challenge-mode list entry for a challenge unit. Init wires the inherited click handling and
 * finds child widgets, including the optional iconBG and Label_select children. SetUnitInfo stores
 * stats and sets rarity, level and icon, and the select methods swap between showing the unit and
 * showing a localized select prompt. Clicks send this item to ChallengeMode, as the summon entry
 * does.
 */
using UnityEngine;

/// <summary>
/// 리스트 보여줄 유닛들에 대한 구성 ~어짜피 유닛 프리펩은 하나이기 때문에 다른 프리펩을 따로 만들 필요는 없을 것 같다.~
/// </summary>
public class Item_ChallengeUnit : Item_ChallengeParent 
{
	public UISprite		m_SpriteBg;
	public UILabel		m_LabelSelectUnit;

	Transform 			m_trSpriteBg;
	Transform			m_trLabelSelectUnit;

	/// <summary>
	/// 캐릭터 UI를 들고 있는 아이템입니다
	/// </summary>
	CharactorUI m_characterUI;
	
	/// <summary>
	/// The init.
	/// </summary>
	public override void Init()
	{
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
			// The icon child here is named Sprite, unlike Sprite_unit on the summon entry.
			m_SpriteIcon = transform.Find("Sprite").GetComponent<UISprite>();
		}
		
		// iconBG and Label_select may be absent; when either is missing, the three select methods
		// below do nothing.
		m_trSpriteBg 		= transform.Find("iconBG");
		
		if(m_trSpriteBg != null)
		{
			m_SpriteBg = m_trSpriteBg.GetComponent<UISprite>();
		}
		
		m_trLabelSelectUnit	= transform.Find("Label_select");
		if(m_trLabelSelectUnit != null)
		{
			m_LabelSelectUnit = m_trLabelSelectUnit.GetComponent<UILabel>();
			m_LabelSelectUnit.text = Localization.instance.Get ("ChallengeUnitSelect");
		}
		
		// 나는 챌린지  유닛이다
		E_ChallengeUnitFlag = CONSTANT.E_CHALLANGE_UNITLIST_FLAG.CHALLENGE_UNIT;
		
		// The index is parsed from the name after its first four characters, and HaveSummonIndex
		// is set to -1 for this non-summon entry.
		UnitItemIndexNum = int.Parse(name.Remove(0,4));
		HaveSummonIndex = -1;
	}

	public override void SetUnitInfo(string _name, int _wholeIdx, int _slot, int _level, string _slotName, int _rarity, float _hp, 
	                    			 float _atk, float _def, float _addHp, float _addAtk, float _addDef)
	{
		Name = _name;
		WholeIdx = _wholeIdx;
		Slot = _slot;
		SlotName = _slotName;
		Level = _level;
		Rarity = _rarity;
		Hp = _hp;
		Atk = _atk;
		Def = _def;
		AddHp = _addHp;
		AddAtk = _addAtk;
		AddDef = _addDef;

		// Slot is cast to EUnitID for the CharactorUI and the icon; GetCharacterUI returns null
		// until this has run.
		m_characterUI = new CharactorUI(WholeIdx, (EUnitID)Slot, (Rarity)Rarity, Level, 0f, true, 0);
		m_characterUI.Set_Stat(Hp, Atk, Def, Diligence.Easygoing, Intelligence.Dull, Physical.Active, Courage.Brave);
		m_characterUI.Set_ADDStat(AddHp, AddAtk, AddDef, 1f);
		
		Rarity unitRarity = m_characterUI.rarity;
		
		m_SpriteRarity.spriteName = m_characterUI.Set_Rarity(unitRarity);
		m_LabelLevel.text = "Lv" + Level.ToString();
		m_SpriteIcon.spriteName = CharactorUI.ConvertUI((EUnitID)Slot);
	}

	public override void InitUnitInfo()
	{
		base.InitUnitInfo();
	}
	
	/// <summary>
	/// 적 착용 장비 정보 받으면 첫번째 유닛 비활성화 시킴...
	/// </summary>
	public void InitEnemyEquip()
	{
		// Hides the whole entry; OnOn in the base class shows it again.
		if(gameObject.activeSelf == true)
			gameObject.SetActive(false);
	}

	/// <summary>
	/// 선택된 유닛일 경우
	/// </summary>
	public override void SelectUnit()
	{
		// Shows the unit's rarity, level and icon at full brightness and hides the prompt
		// background and label.
		if(m_trSpriteBg != null && m_trLabelSelectUnit != null)
		{
			m_SpriteRarity.gameObject.SetActive(true);
			m_LabelLevel.gameObject.SetActive(true);
			m_SpriteIcon.gameObject.SetActive(true);
			
			m_SpriteRarity.color		= SelectColor;
			m_SpriteIcon.color 			= SelectColor;
			
			m_SpriteBg.gameObject.SetActive(false);
			m_LabelSelectUnit.gameObject.SetActive(false);
		}
	}
	
	public override void UnSelectUnit()
	{
		if(m_trSpriteBg != null && m_trLabelSelectUnit != null)
		{
			// Hides the unit widgets and shows the select prompt with a dimmed background.
			m_SpriteRarity.gameObject.SetActive(false);
			m_LabelLevel.gameObject.SetActive(false);
			m_SpriteIcon.gameObject.SetActive(false);
			
			m_SpriteBg.gameObject.SetActive(true);
			m_LabelSelectUnit.gameObject.SetActive(true);
			
			m_SpriteBg.color 			= UnSelectColor;
		}
	}
	
	/// <summary>
	/// Selects the button click.
	/// </summary>
	public override void SelectButtonClick()
	{
		if(m_trSpriteBg != null && m_trLabelSelectUnit != null)
		{
			// Same layout as UnSelectUnit, but the prompt background uses the bright select color.
			m_SpriteRarity.gameObject.SetActive(false);
			m_LabelLevel.gameObject.SetActive(false);
			m_SpriteIcon.gameObject.SetActive(false);
			
			m_SpriteBg.gameObject.SetActive(true);
			m_LabelSelectUnit.gameObject.SetActive(true);
			
			m_SpriteBg.color 			= SelectColor;
		}
	}

	/// <summary>
	/// Gets the get character ui.
	/// </summary>
	/// <value>The get character ui.</value>
	public CharactorUI GetCharacterUI
	{
		get { return m_characterUI; }
	}

	/// <summary>
	/// Onclick the specified _go.
	/// </summary>
	/// <param name="_go">_go.</param>
	public override void Onclick(GameObject _go)
	{
		base.Onclick(_go);

		// The item is taken from the clicked object and passed as its base type to
		// Receive_ChildItemInfo.
		Item_ChallengeUnit item = _go.GetComponent<Item_ChallengeUnit>();
		Item_ChallengeParent challengeItem = item;
		m_ChallengeMode.SendMessage("Receive_ChildItemInfo", challengeItem);
	}
}
