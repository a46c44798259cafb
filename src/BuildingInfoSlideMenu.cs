/*
 * Drives a two-button slide-in menu for a building. Init binds the child widgets and parks the
 * panel at the left position. SetStageUI reads the building's level, state and upgrade-icon flag
 * from a StageUI to pick the layout, icons and localized labels, and ShowMenu slides the panel to
 * the centre. Both buttons call back into that StageUI and then hide the panel at once, while
 * HideMenu slides it out and then deactivates it. Init must run before SetStageUI, and SetStageUI
 * before any click, since each relies on fields the earlier call sets.
 */
using UnityEngine;
using System.Collections;

public class BuildingInfoSlideMenu : MonoBehaviour, IpanelDepthManager
{
	Transform	m_trRoot;
	GameObject	m_goLeft;
	GameObject	m_goRight;
	
	UISprite	m_spriteLeft;
	UISprite	m_spriteRight;
	
	UILabel		m_labelLeft;
	UILabel		m_labelRight;
	
	UISprite	m_spriteRightUpgradeMAX;

	StageUI	m_stageUI;

	/// <summary>
	/// The hidden and shown positions differ only by 100 units in x, so the show and hide tweens
	/// slide sideways at a fixed depth.
	/// </summary>
	Vector3 m_v3LeftPos = new Vector3(-100.0f, 0.0f, -210.0f);
	Vector3 m_v3CenterPos = new Vector3( 0.0f, 0.0f, -210.0f);

	string iconNameSpr_Battle	= "battle";
	string iconNameSpr_Upgrade	= "upgtrade";
	string iconNameSpr_Repair	= "repair";
	string iconNameSpr_Hammer	= "hamer0004";

	string iconNamelbl_Battle	= "UI_Icon_text_Battle";
	string iconNamelbl_Upgrade	= "UpgradeSkill_Label_DetailDesc";
	string iconNamelbl_Upgrading= "UI_Icon_text_IsUpgrading";
	string iconNamelbl_Restore	= "UI_Icon_text_Restore";
	string iconNamelbl_Recapture= "UpgradeIcon_BuildingRecaptureDesc";
	
	bool m_isUpgrading = false;

	public void Init()
	{
		InitUI();

		// 처음에는 비활성화 시키지 않음. (비활성화 시, position이 설정이 되지 않아 버튼 응답 안됨.)
		gameObject.SetActive(true);
		gameObject.transform.localPosition = m_v3LeftPos;
	}

	/**
	 * @brief UI 초기화
	 */
	private void InitUI()
	{
		// Only Init Once
		if (m_trRoot == null)
		{
			// Each FindChild needs a child with exactly this name; if one is missing, the chained
			// call throws.
			m_trRoot = transform.FindChild("root");
			m_goLeft = m_trRoot.FindChild("Left").gameObject;
			m_goRight= m_trRoot.FindChild("Right").gameObject;

			m_spriteLeft	= m_goLeft.transform.FindChild("Sprite_left").GetComponent<UISprite>();
			m_spriteRight	= m_goRight.transform.FindChild("Sprite_right").GetComponent<UISprite>();

			m_spriteRightUpgradeMAX	= m_goRight.transform.FindChild("Sprite_rightMax").GetComponent<UISprite>();

			m_labelLeft		= m_goLeft.transform.FindChild("Label_left").GetComponent<UILabel>();
			m_labelRight	= m_goRight.transform.FindChild("Label_right").GetComponent<UILabel>();
		}
	}

	public void SetStageUI(StageUI _stageUI)
	{
		m_stageUI = _stageUI;

		MidShow(false);

		// Only level 11 shows the MAX marker on the right button.
		if (m_stageUI.GS_BuildingLevel == 11)
		{
			m_spriteRightUpgradeMAX.gameObject.SetActive(true);
		}
		else
		{
			m_spriteRightUpgradeMAX.gameObject.SetActive(false);
		}

		//m_stageUI.m_showUpgradeIcon -> stageUI에서 업그레이드 아이콘 나타나면 불린값 변경
		//불린값 활용해서 우측 상단에 나타남(아이콘/텍스트/자원) / 버튼 누르면 꺼지게됨
		if (m_stageUI.m_showUpgradeIcon)
			MidShow(false);
		else
			MidShow(true);


		// While upgrading, the right button shows the hammer and an in-progress label; the default
		// branch offers the upgrade action instead.
		if (m_stageUI.m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.UPGRADING)
		{
			m_spriteLeft.spriteName = iconNameSpr_Battle;
			m_labelLeft.text		= Localization.instance.Get(iconNamelbl_Battle);

			m_spriteRight.spriteName= iconNameSpr_Hammer;
			m_labelRight.text		= Localization.instance.Get(iconNamelbl_Upgrading);
		}
		else if (m_stageUI.m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.RESTORE)
		{
			// RESTORE forces the single centred left button whatever the upgrade flag says. The
			// right sprite and label keep their old values because that button is hidden.
			MidShow(true);
			m_spriteLeft.spriteName = iconNameSpr_Repair;
			m_labelLeft.text		= Localization.instance.Get(iconNamelbl_Restore);
		}
		else if (m_stageUI.m_bBuilldingState == CONSTANT.E_BUILLDING_STATE.RECAPTURE)
		{
			m_spriteLeft.spriteName = iconNameSpr_Battle;
			m_labelLeft.text		= Localization.instance.Get(iconNamelbl_Battle);

			m_spriteRight.spriteName= iconNameSpr_Upgrade;
			m_labelRight.text		= Localization.instance.Get(iconNamelbl_Recapture);
		}
		else
		{
			m_spriteLeft.spriteName = iconNameSpr_Battle;
			m_labelLeft.text		= Localization.instance.Get(iconNamelbl_Battle);

			m_spriteRight.spriteName= iconNameSpr_Upgrade;
			m_labelRight.text		= Localization.instance.Get(iconNamelbl_Upgrade);	
		}
	}

	public void OnClick_Left()
	{
		m_stageUI.On_BuildingInfoClick();
		HideMenuImmediately();
	}

	public void OnClick_Right()
	{
		m_stageUI.On_BuildingUpgradeClick();
		HideMenuImmediately();
	}

	/// <summary>
	/// 왼쪽 가운데정렬 나타내기
	/// </summary>
	private void MidShow(bool _isMid)
	{
		// True centres the left button at x 0 and hides the right one; false shifts the left
		// button to x -5 so both fit side by side.
		if (_isMid)
		{
			m_goLeft.transform.localPosition = new Vector3(0.0f,1.0f,-2.0f);
			m_goRight.gameObject.SetActive(false);
		}
		else
		{
			m_goLeft.transform.localPosition = new Vector3(-5.0f,1.0f,-2.0f);
			m_goRight.gameObject.SetActive(true);
		}

	}

	public void ShowMenu()
	{
		gameObject.SetActive(true);
		TweenPosition.Begin(gameObject,0.25f,m_v3CenterPos);
		SoundManager.instance.PlaySEAudioProcess(Resources.Load("Sounds/misc/card_fly") as AudioClip, false );

		// Outside tutorial mode the menu hides itself after five seconds. The buttons deactivate
		// the GameObject first, which stops this coroutine, so it cannot fire after an immediate
		// hide.
		if(PlayerData.instance.tutorialmode == false)
			StartCoroutine( HideTime());
	
	}
	
	IEnumerator HideTime()
	{
		yield return new WaitForSeconds(5.0f);
		HideMenu();
	}

	public void HideMenu()
	{
		SoundManager.instance.PlaySEAudioProcess(Resources.Load("Sounds/misc/card_placed") as AudioClip, false );
		// The panel is deactivated only when the 0.5 s slide finishes, so it stays active while it
		// slides out.
		TweenPosition.Begin(gameObject, 0.5f, m_v3LeftPos).onFinished = delegate(UITweener tween)
		{
			gameObject.SetActive(false);
		};
	}

	private void HideMenuImmediately()
	{
		gameObject.SetActive(false);
		// Snapping back to the left position makes the next ShowMenu tween start from the side
		// rather than from wherever the panel stopped.
		transform.localPosition = m_v3LeftPos;
	}

	public void CloseOrBack_SendMessage()
	{
		HideMenuImmediately();
	}
	
	public GameObject GetGameobject()
	{
		return gameObject;
	}
}
