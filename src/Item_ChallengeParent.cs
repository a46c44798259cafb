using UnityEngine;

/// <summary>
/// Shared base for one slot in the challenge-mode unit lists; holds the unit's stats and the
/// selection colours, and forwards clicks to the ChallengeMode screen.
/// </summary>
public abstract class Item_ChallengeParent : MonoBehaviour 
{
	/// <summary>
	/// 캐릭터 등급 표시 스프라이트
	/// </summary>
	public UISprite		m_SpriteRarity;

	/// <summary>
	/// 캐릭터 레벨 텍스트
	/// </summary>
	public UILabel		m_LabelLevel;

	/// <summary>
	/// 캐릭터 종류 표시 스프라이트
	/// </summary>
	public UISprite		m_SpriteIcon;

	/// <summary>
	/// 유닛 이름
	/// </summary>
	private string		m_name;

	/// <summary>
	/// 유닛 개체 번호
	/// </summary>
	private int 		m_wholeIdx;

	/// <summary>
	/// 유닛 Slot 번호
	/// </summary>
	private int			m_slot;

	/// <summary>
	/// 유닛 레벨
	/// </summary>
	private int 		m_level;

	/// <summary>
	/// 유닛 슬롯 이름
	/// </summary>
	private string 		m_slotName;

	/// <summary>
	/// 유닛 등급
	/// </summary>
	private int			m_rarity;

	/// <summary>
	/// 캐릭터 HP
	/// </summary>
	private float 		m_hp;
	/// <summary>
	/// 캐릭터 공격력
	/// </summary>
	private float 		m_atk;
	/// <summary>
	/// 캐릭터 방어력
	/// </summary>
	private float 		m_def;

	/// <summary>
	/// 캐릭터 추가 HP
	/// </summary>
	private float 		m_addHp;
	/// <summary>
	/// 캐릭터 추가 공격력
	/// </summary>
	private float 		m_addAtk;
	/// <summary>
	/// 캐릭터 추가 방어력
	/// </summary>
	private float 		m_addDef;

	/// <summary>
	/// 아이템 HP합산 (유닛별로 저장한다. 해제될 경우를 대비(아이템을 착용한 상태에서 다른 유닛을 선택하였을 때), 0-오리지날외 착용한 최종 합이 들어간다.)
	/// </summary>
	private float 		m_ItemHp;
	/// <summary>
	/// 아이템 ATK합산
	/// </summary>
	private float 		m_ItemAtk;
	/// <summary>
	/// 아이템 DEF합산
	/// </summary>
	private float 		m_ItemDef;
	
	private bool		m_bUnitSelected;		// 유닛 리스트에서 선택 되었는지. 
	private bool 		m_bUnitClick;			// 유닛이 더블클릭이 되는지..
	private int			m_unitListIndex;		//! 유닛 리스트 번호
	private int			m_summonHaveIdx;		//! 소환 유닛일 경우 몇번째 캐릭터인지를 표시. 
	private CONSTANT.E_CHALLANGE_UNITLIST_FLAG m_eChallangeUnitListFlag;

	/// <summary>
	/// HUD에서 미리 연산하기 위한 스탯 수치. (캐릭터 + 추가 + 아이템 합산)
	/// </summary>
	private float 		m_total_HP;
	/// <summary>
	/// The total_ atk.
	/// </summary>
	private float 		m_total_Atk;
	/// <summary>
	/// The total_ def.
	/// </summary>
	private float 		m_total_Def;

	/// <summary>
	/// 그냥 참조
	/// 나의 부모...
	/// </summary>
	public ChallengeMode m_ChallengeMode;

	public abstract void SetUnitInfo( string _name, int _wholeIdx, int _slot, int _level, string _slotName, int _rarity, float _hp, float _atk, float _def,  
	                                  float _addHp, float _addAtk, float _addDef);

	public abstract void SelectUnit();
	public abstract void UnSelectUnit();

	/// <summary>
	/// Routes the button's click to Onclick on this object, then looks up the ChallengeMode screen
	/// by scene path; this throws if "04 - SubUI" or its "55 - ChallengeMode" child is absent.
	/// </summary>
	public virtual void Init()
	{
		UIButtonMessage buttonMassage = transform.GetComponent<UIButtonMessage>();
				
		if(buttonMassage != null)
		{
			buttonMassage.target = gameObject;
			buttonMassage.functionName = "Onclick"; // receiver function
		}
		
		GameObject _subUIPage;
		_subUIPage = GameObject.Find("04 - SubUI");
		m_ChallengeMode = _subUIPage.transform.FindChild("55 - ChallengeMode").GetComponent<ChallengeMode>();
	}
	
	public virtual void Onclick(GameObject _go)	{}

	/// <summary>
	/// 유닛 선택 되었을때 Color값
	/// </summary>
	public Color SelectColor
	{
		// Full white shows the sprite's own colours; UnSelectColor dims each channel to 100/255,
		// about 39 percent.
		get	{ return new Color(255/255f, 255/255f, 255/255f);	}

	}

	/// <summary>
	/// 유닛 선택 안되었을때 Color값
	/// </summary>
	public Color UnSelectColor
	{
		get { return new Color(100/255f, 100/255f, 100/255f); }
	}

	/// <summary>
	/// On, Off 구별
	/// </summary>
	public void OnOn()
	{
		gameObject.SetActive(true);
	}
	
	public void OnOff()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// 선택 버튼 리턴
	/// </summary>
	public virtual void SelectButtonClick()
	{}

	/// <summary>
	/// Clears only the base and added stats; the item sums, selection flags and list index keep
	/// their values.
	/// </summary>
	public virtual void InitUnitInfo()
	{
		Name = System.String.Empty;
		WholeIdx = 0;
		Slot = 0;
		SlotName = System.String.Empty;
		Level = 0;
		Rarity = 0;
		Hp = 0;
		Atk = 0;
		Def = 0;
		AddHp = 0;
		AddAtk = 0;
		AddDef = 0;
	}
	
	/// <summary>
	/// Totals the charactor power.
	/// </summary>
	/// <returns>The charactor power.</returns>
	public float TotalCharactorPower()
	{
		// A plain sum used for comparison, not a game stat; for example level 10, rarity 3, stats
		// 100, 20 and 15 with no additions give 148. Item sums are not included.
		float unitTotalPower = (float)Level + (float)Rarity +
			Hp + Atk + Def + AddHp + AddAtk + AddDef;
		
		return unitTotalPower;
	}

	/// <summary>
	/// 나의 리스트 번호
	/// </summary>
	public int UnitItemIndexNum
	{
		get { return m_unitListIndex;	}
		set { m_unitListIndex = value;	}
	}

	/// <summary>
	/// 소환 유닛일 경우 몇번째 소환 유닛들일 경우엔 몇번째 캐릭터인지
	/// </summary>
	public int HaveSummonIndex
	{
		get { return m_summonHaveIdx;	}
		set { m_summonHaveIdx = value;	}
	}

	/// <summary>
	/// 유닛 선택에 대한 리턴값
	/// </summary>
	public bool	UnitSelected
	{
		get { return m_bUnitSelected; 	}
		set { m_bUnitSelected = value;	}
	}

	/// <summary>
	/// The b unit cick.
	/// </summary>
	public bool UnitClick
	{
		get { return m_bUnitClick;		}
		set { m_bUnitClick = value;		}
	}

	/// <summary>
	/// What type of charactot have now..
	/// 내가 소환 유닛인지 챌린지 유닛인지 구분갑
	/// </summary>
	public CONSTANT.E_CHALLANGE_UNITLIST_FLAG E_ChallengeUnitFlag
	{
		get { return m_eChallangeUnitListFlag;	}
		set { m_eChallangeUnitListFlag = value;	}
	}

	/// <summary>
	/// 유닛의 이름
	/// </summary>
	public string Name
	{
		get { return m_name; }
		set { m_name = value;}
	}

	/// <summary>
	/// 유닛의 진짜 (계정) 번호
	/// </summary>
	public int WholeIdx
	{
		get { return m_wholeIdx; }
		set { m_wholeIdx = value;}
	}

	/// <summary>
	/// 캐릭터 슬롯 번호
	/// </summary>
	public int Slot
	{
		get { return m_slot; }
		set { m_slot = value;}
	}

	/// <summary>
	/// 유닛의 레벨
	/// </summary>
	public int Level
	{
		get { return m_level; }
		set { m_level = value;}
	}

	/// <summary>
	/// 유닛의 슬롯이름
	/// </summary>
	public string SlotName
	{
		get { return m_slotName; }
		set { m_slotName = value;}
	}

	/// <summary>
	/// 유딧의 등급
	/// </summary>
	public int Rarity
	{
		get { return m_rarity; }
		set { m_rarity = value;}
	}

	/// <summary>
	/// 캐릭터의 HP
	/// </summary>
	public float Hp
	{
		get { return m_hp; }
		set { m_hp = value;}
	}

	/// <summary>
	/// 캐릭터의 공격력
	/// </summary>
	public float Atk
	{
		get { return m_atk; }
		set { m_atk = value;}
	}

	/// <summary>
	/// 캐릭터의 방어력
	/// </summary>
	public float Def
	{
		get { return m_def; }
		set { m_def = value;}
	}

	/// <summary>
	/// 캐릭터의 추가 HP
	/// </summary>
	public float AddHp
	{
		get { return m_addHp; }
		set { m_addHp = value;}
	}

	/// <summary>
	/// 캐릭터의 추가 공격력
	/// </summary>
	public float AddAtk
	{
		get { return m_addAtk; }
		set { m_addAtk = value;}
	}

	/// <summary>
	/// 캐릭터의 추가 방어력
	/// </summary>
	public float AddDef
	{
		get { return m_addDef; }
		set { m_addDef = value;}
	}

	/// <summary>
	/// 아이템 HP합산 유닛별 .
	/// </summary>
	public float ItemHp
	{
		get { return m_ItemHp;	}
		set { m_ItemHp = value;}
	}

	/// <summary>
	/// 아이템 ATK합산
	/// </summary>
	public float ItemAtk
	{
		get { return m_ItemAtk;	}
		set { m_ItemAtk = value;}
	}
	
	/// <summary>
	/// 아이템 DEF합산
	/// </summary>
	public float ItemDef
	{
		get { return m_ItemDef;	}
		set { m_ItemDef = value;}
	}

	/// <summary>
	/// 캐릭터 HP, 추가와 착용 아이템까지 연산한  값
	/// </summary>
	public int TotalHP
	{
		get
		{
			// The sum is truncated toward zero on the cast, so 99.9 shows as 99.
			int 	m_total_HP = (int)(Hp + AddHp + ItemHp);
			return 	m_total_HP;
		}
	}

	/// <summary>
	/// 캐릭터 Atk, 추가와 착용 아이템까지 연산한  값
	/// </summary>
	public int TotalAtk
	{
		get
		{
			int m_total_Atk = (int)(Atk + AddAtk + ItemAtk);
			return m_total_Atk;
		}
	}

	/// <summary>
	/// 캐릭터 Def, 추가와 착용 아이템까지 연산한  값
	/// </summary>
	public int TotalDef
	{
		get
		{
			int m_total_Def = (int)(Def + AddDef + ItemDef);
			return m_total_Def;
		}
	}
}
