/*
 * Runs a once-a-day card draw panel: it deals three distinct chance cards, plays a face-down
 * shuffle animation, lets the player pick one, reveals all three and then grants the picked card's
 * reward. OnOpen starts a chain of coroutines (first_show, second_show, third_show, forth_show),
 * each started by the one before, that flip the cards face down, stack them, reshuffle the list
 * and spread them out again. A pick through Select_Card1/2/3 runs fifth_show and sixth_show, which
 * flip the cards face up, store the day's progress and call CanNow_RewordAplly. The chanceCards
 * list is shared by every step, and its index i always maps to the child object "Card" + (i + 1)
 * under cardMan.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DayChanceSelect : MonoBehaviour, IpanelDepthManager {
	
	public StageManager StageMan;
	
	/// <summary>
	/// Status text shown above the cards. Each stage of the sequence swaps it to a different
	/// localized key, ending with the chosen card's description.
	/// </summary>
	public UILabel _message;
	public UiShowHideManager cardHideShowMan;
	/// <summary>
	/// Parent of the children Card1, Card2 and Card3. Each of these holds a "back" and a "front"
	/// child, and every method here looks them up by those names.
	/// </summary>
	public Transform cardMan;
	// ターン開始に呼ばれたカードの情報を保持します
	public ChanceCard _selectCard;
	/// <summary>
	/// Holds exactly three distinct cards once Set has run. third_show reorders them, so a card's
	/// slot only becomes final after the shuffle.
	/// </summary>
	public List<ChanceCard> chanceCards = new List<ChanceCard>();
	
	// カードを引いたかどうかを確認します
	public bool firstshow;
	
	// 닫기 버튼
	public GameObject close_button;

	/// <summary>
	/// Sound effects played at matching animation steps. Every play is skipped when
	/// SoundManager.instance is null.
	/// </summary>
	public AudioClip FlyCard_Sound;
	public AudioClip PlaceCard_Sound;
	public AudioClip FlipCard_Sound;
	public AudioClip SelectCard_Sound;
	public AudioClip SelectCard_Open_Sound;
	// Use this for initialization
	public void Start () 
	{
	}
	
	
	/// <summary>
	/// Resets the panel and starts the deal. Set must run before Rebuild, because Rebuild indexes
	/// chanceCards[0..2] and would fail on the list that Set has just cleared and refilled.
	/// </summary>
	public void OnOpen() 
	{
		// Cleared again in OnClose, so the flag is true only while this panel is in use.
		PlayerData.instance.DayChancemode = true;
		
		// 닫기 버튼 활성화 끄기.
		close_button.SetActiveRecursively(false);
		
		_message.text = Localization.instance.Get("message_DayChanceSelect");
		// Hiding first and showing after Set and Rebuild means the player never sees the cards
		// from the last session or a half-built layout.
		cardHideShowMan.HideImmediate();
		
		// Clears the previous pick so no stale card can be rewarded before the player chooses.
		_selectCard = ChanceCard.none;
		
		firstshow = false;
		
		Set();
		Rebuild();
		
		cardHideShowMan.ShowWindow();
		
		// Only the first coroutine is started here. Each later stage starts the next one itself,
		// so the whole sequence runs from this single call.
		StartCoroutine(first_show());
	}
	
	
	// 카드 3개 뽑기
	public void Set() 
	{		
		// Rejection sampling: a random value is drawn and added only if it is not already in the
		// list. With 12 possible values and 3 slots, this always finishes.
		chanceCards.Clear();
		
		while (chanceCards.Count < 3) {
			// The int overload of Random.Range excludes its maximum, so num is a value from 1 to
			// 12 cast to ChanceCard.
			ChanceCard num = (ChanceCard)Random.Range(1,13);
			
			bool already_add = false;
			
			foreach (ChanceCard temp in chanceCards) {
				if (temp == num) {
					already_add = true;
					break;
				}
			}
			
			if (!already_add) {
				chanceCards.Add(num);
			}
		}
		
		// 初期状態では裏返し表示に設定
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			// Rotate is relative, so this adds 90 degrees to the back's current local rotation
			// instead of setting it to a fixed angle.
			tempCardback.Rotate(new Vector3(0f, 90f, 0f), Space.Self);
			
			// The backs stay unclickable through the whole animation. forth_show turns them on
			// again once the cards are spread out.
			tempCardback.GetComponent<BoxCollider>().enabled = false;
			
			UISprite swapCardSprite = Utilities.FindComponent<UISprite>(tempCardfront,"icon");
			
			// Undoes the 1.2 enlargement that Select_CardN put on a picked card during an earlier
			// session.
			swapCardSprite.transform.parent.localScale = Vector3.one;
		}
	}
	
	
	// 情報を更新します
	public void Rebuild()
	{
		// 總3枚のカードを設定
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			// カード説明文
			UILabel swapLabel = Utilities.FindComponent<UILabel>(tempCardfront, "label");
			swapLabel.text = Localization.instance.Get(chanceCards[i].ToString ());
			UISprite swapCardSprite = Utilities.FindComponent<UISprite>(tempCardfront,"in_icon");
			swapCardSprite.spriteName = "card_icon_" + chanceCards[i];
		}
	}

	/// <summary>
	/// After a 2 second pause in which the faces can be read, the fronts turn edge-on (90 degrees
	/// on Y) over 0.2 seconds. This is the first half of flipping the cards face down.
	/// </summary>
	public IEnumerator first_show() 
	{
		yield return new WaitForSeconds(2.0f);
		
		firstshow = true;
		
		_message.text = Localization.instance.Get("message1_DayChanceSelect");
		
        for (int i = 0; i < 3; ++i)
        {
            Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
	        Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
	        
	        iTween.RotateTo(tempCardfront.gameObject, new Vector3(0f, 90f, 0f), 0.2f);
        }
		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(FlipCard_Sound, false);
		}
		
		// second_show waits 0.2 seconds, which matches the rotation time above, so the backs only
		// turn in once the fronts are edge-on.
		StartCoroutine(second_show());
	}
	
	/// <summary>
	/// The second half of the face-down flip: the backs rotate from edge-on to flat (0 degrees)
	/// over 0.5 seconds.
	/// </summary>
	public IEnumerator second_show() 
	{		
		yield return new WaitForSeconds(0.2f);
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			
			iTween.RotateTo(tempCardback.gameObject, new Vector3(0f, 0f, 0f), 0.5f);
		}
		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(FlipCard_Sound, false);
		}
		
		StartCoroutine(third_show());
	}
	
	/// <summary>
	/// Gathers the three face-down cards to the centre one at a time, 0.2 seconds apart. Card1 and
	/// Card3 go to local (0,0,1) and Card2 goes to (0,0,0), so the middle card is offset in depth
	/// from the other two.
	/// </summary>
	public IEnumerator third_show() 
	{
		yield return new WaitForSeconds(1.0f);
		
		for (int i = 0; i < 3; ++i)
		{
        	Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));

        	switch(i)
			{
			case 0:
				// Stops any running tween on this card so the new MoveTo is not combined with an
				// earlier move.
				iTween.Stop(tempCardTransform.gameObject);
				Hashtable tweenHash = new Hashtable() ;
				tweenHash.Add( "Position" , new Vector3(0f,0f,1f) ) ;
				tweenHash.Add( "islocal" , true ) ;
				tweenHash.Add( "time" , 0.5f ) ;
				tweenHash.Add( "easetype" , iTween.EaseType.easeOutExpo ) ;
				tweenHash.Add( "loop" , iTween.LoopType.none ) ;
				iTween.MoveTo( tempCardTransform.gameObject , tweenHash ) ;	
                break;
				
            case 1:
				iTween.Stop(tempCardTransform.gameObject);
				Hashtable tweenHash2 = new Hashtable() ;
				tweenHash2.Add( "Position" , new Vector3(0f,0f,0f) ) ;
				tweenHash2.Add( "islocal" , true ) ;
				tweenHash2.Add( "time" , 0.5f ) ;
				tweenHash2.Add( "easetype" , iTween.EaseType.easeOutExpo ) ;
				tweenHash2.Add( "loop" , iTween.LoopType.none ) ;
				iTween.MoveTo( tempCardTransform.gameObject , tweenHash2 ) ;	
                break;
				
            case 2:
				iTween.Stop(tempCardTransform.gameObject);
				Hashtable tweenHash3 = new Hashtable() ;
				tweenHash3.Add( "Position" , new Vector3(0f,0f,1f) ) ;
				tweenHash3.Add( "islocal" , true ) ;
				tweenHash3.Add( "time" , 0.2f ) ;
				tweenHash3.Add( "easetype" , iTween.EaseType.easeOutExpo ) ;
				tweenHash3.Add( "loop" , iTween.LoopType.none ) ;
				iTween.MoveTo( tempCardTransform.gameObject , tweenHash3 ) ;	
                break;
			}
			
			if (SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(FlyCard_Sound, false);
			}
			
			yield return new WaitForSeconds(0.2f);
			
			if (SoundManager.instance != null) {
				SoundManager.instance.PlaySEAudioProcess(PlaceCard_Sound, false);
			}
        }
		
		// Shuffles by drawing random indices and skipping any card already taken. This works only
		// because Set made every card distinct; duplicates would make this loop never end.
		List<ChanceCard> tempCards = new List<ChanceCard>();
		while(tempCards.Count < chanceCards.Count)
		{
			int random = Random.Range(0, chanceCards.Count);
			
			bool already_add = false;
			
			foreach (ChanceCard tempChanceCard in tempCards) {
				if (tempChanceCard == chanceCards[random]) {
					already_add = true;
					break;
				}
			}
			
			if (!already_add) {
				tempCards.Add(chanceCards[random]);
			}
		}
		
		// Clearing the old list before reassigning has no effect on tempCards, which becomes the
		// new chanceCards.
		chanceCards.Clear();
		chanceCards = tempCards;
		
		// Redraws the faces to match the new order while the cards are still face down, so a
		// card's slot and its face agree when revealed.
		Rebuild();
		
		StartCoroutine(forth_show());
	}
	
	/// <summary>
	/// Spreads the stack back out to local x = -8, 0 and 8 and enables the back colliders. From
	/// this point a card can be picked.
	/// </summary>
	public IEnumerator forth_show()
	{		
		yield return new WaitForSeconds(0.5f);
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			
			tempCardback.GetComponent<BoxCollider>().enabled = true;

			switch(i)
			{
			case 0:
				iTween.Stop(tempCardTransform.gameObject);
				Hashtable tweenHash = new Hashtable() ;
				tweenHash.Add( "Position" , new Vector3(-8f,0f,0f) ) ;
				tweenHash.Add( "islocal" , true ) ;
				tweenHash.Add( "time" , 0.5f ) ;
				tweenHash.Add( "easetype" , iTween.EaseType.easeOutExpo ) ;
				tweenHash.Add( "loop" , iTween.LoopType.none ) ;
				iTween.MoveTo( tempCardTransform.gameObject , tweenHash ) ;	
                break;
				
            case 1:
				iTween.Stop(tempCardTransform.gameObject);
				Hashtable tweenHash2 = new Hashtable() ;
				tweenHash2.Add( "Position" , new Vector3(0f,0f,0f) ) ;
				tweenHash2.Add( "islocal" , true ) ;
				tweenHash2.Add( "time" , 0.5f ) ;
				tweenHash2.Add( "easetype" , iTween.EaseType.easeOutExpo ) ;
				tweenHash2.Add( "loop" , iTween.LoopType.none ) ;
				iTween.MoveTo( tempCardTransform.gameObject , tweenHash2 ) ;	
                break;
				
            case 2:
				iTween.Stop(tempCardTransform.gameObject);
				Hashtable tweenHash3 = new Hashtable() ;
				tweenHash3.Add( "Position" , new Vector3(8f,0f,0f) ) ;
				tweenHash3.Add( "islocal" , true ) ;
				tweenHash3.Add( "time" , 0.5f ) ;
				tweenHash3.Add( "easetype" , iTween.EaseType.easeOutExpo ) ;
				tweenHash3.Add( "loop" , iTween.LoopType.none ) ;
				iTween.MoveTo( tempCardTransform.gameObject , tweenHash3 ) ;	
                break;
			}
        }
		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(FlyCard_Sound, false);
		}
		
		_message.text = Localization.instance.Get("message2_DayChanceSelect");
		
		yield return new WaitForSeconds(0.5f);
		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(PlaceCard_Sound, false);
		}
	}
	
	/// <summary>
	/// Starts the reveal. As at the start, the backs turn edge-on first, and sixth_show then turns
	/// the fronts flat 0.2 seconds later. All three cards are revealed, not just the picked one.
	/// </summary>
	public void fifth_show() 
	{		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(SelectCard_Sound, false);
			SoundManager.instance.PlaySEAudioProcess(SelectCard_Open_Sound, false);
		}
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			
			iTween.RotateTo(tempCardback.gameObject, new Vector3(0f, 90f, 0f), 0.2f);
		}
		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(FlipCard_Sound, false);
		}
		
		StartCoroutine(sixth_show());
	}
	
	/// <summary>
	/// Completes the reveal, then records that today's pick is made and saves it. With network
	/// player data it also requests the invasion and PVP lists. After that it shows the picked
	/// card's description, applies the reward and makes the close button available again.
	/// </summary>
	public IEnumerator sixth_show() 
	{		
		yield return new WaitForSeconds(0.2f);
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			iTween.RotateTo(tempCardfront.gameObject, new Vector3(0f, 0f, 0f), 0.2f);
		}
		
		if (SoundManager.instance != null) {
			SoundManager.instance.PlaySEAudioProcess(FlipCard_Sound, false);
		}
		
		PlayerData.instance.bSelect_todayChance = true;
		// Writes -1 into tutorial slot 7 before the save just below, so the saved tutorial state
		// includes this change.
		PlayerData.instance.tutorial_doneIdx[7] = -1;
		
		if (GameMain.instance.bNetworkPlayerData) {
			PlayerData.instance.Save_LastRealDate_NET();

			Singleton<MDNetwork>.Instance.WebRequestGetInvasionList();
			
			PlayerData.instance.Save_Tutorial_NET();

			Singleton<MDNetwork>.Instance.WebRequestGetPVPList();
		}
		else {
			PlayerData.instance.lastRealDate_Save();
			PlayerData.instance.Tutorial_Save();
		}
		
		// _selectCard is converted to its enum name, so the key becomes for example
		// "gold_chancecard_desc".
		_message.text = Localization.instance.Get(_selectCard + "_desc");
		
		CanNow_RewordAplly();
		
		// 닫기 버튼 활성화 켜기.
		close_button.SetActiveRecursively(true);
	}
	



	/// <summary>
	/// Records the card in slot 0 and turns off every back collider, so no second pick is possible.
	/// It then resets all scales, enlarges Card1's front parent to 1.2 and starts the reveal.
	/// Select_Card2 and Select_Card3 do the same for slots 1 and 2.
	/// </summary>
	public void Select_Card1() 
	{
		_selectCard = chanceCards[0];
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			tempCardback.GetComponent<BoxCollider>().enabled = false;
			
			if (tempCardfront.parent.localScale != Vector3.one) {
				tempCardfront.parent.localScale = Vector3.one;
			}
		}
		
		Transform swapCardTransform = Utilities.Find(cardMan, "Card1");
		Transform swapCardfront = Utilities.Find(swapCardTransform, "front");
		
		if (swapCardfront.parent.localScale != new Vector3(1.2f, 1.2f, 1.2f)) {
			swapCardfront.parent.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		
		fifth_show();
	}

	public void Select_Card2() 
	{
		_selectCard = chanceCards[1];
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			tempCardback.GetComponent<BoxCollider>().enabled = false;
			
			if (tempCardfront.parent.localScale != Vector3.one) {
				tempCardfront.parent.localScale = Vector3.one;
			}
		}
		
		Transform swapCardTransform = Utilities.Find(cardMan, "Card2");
		Transform swapCardfront = Utilities.Find(swapCardTransform, "front");
		
		if (swapCardfront.parent.localScale != new Vector3(1.2f, 1.2f, 1.2f)) {
			swapCardfront.parent.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		
		fifth_show();
	}

	public void Select_Card3() 
	{
		_selectCard = chanceCards[2];
		
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			tempCardback.GetComponent<BoxCollider>().enabled = false;
			
			if (tempCardfront.parent.localScale != Vector3.one) {
				tempCardfront.parent.localScale = Vector3.one;
			}
		}
		
		Transform swapCardTransform = Utilities.Find(cardMan, "Card3");
		Transform swapCardfront = Utilities.Find(swapCardTransform, "front");
		
		if (swapCardfront.parent.localScale != new Vector3(1.2f, 1.2f, 1.2f)) {
			swapCardfront.parent.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		
		fifth_show();
	}



	// ウィンドウを閉じます
	public void OnClose()
	{
		for (int i = 0; i < 3; ++i)
		{
			Transform tempCardTransform = Utilities.Find(cardMan, "Card" + (i + 1));
			Transform tempCardback = Utilities.Find(tempCardTransform, "back");
			Transform tempCardfront = Utilities.Find(tempCardTransform, "front");
			
			if (tempCardfront.parent.localScale != Vector3.one) {
				tempCardfront.parent.localScale = Vector3.one;
			}
		}
		
		if (SoundManager.instance != null) {
			SoundManager.instance.StopSEAudio();
		}
		
		PlayerData.instance.DayChancemode = false;
		
		// 現在のゲームオブジェクトを無効にする
		gameObject.SetActiveRecursively(false);
		
		Transform SubUITransform = GameObject.Find("04 - SubUI").gameObject.transform;
		
		// 付帯部の表示
		Expedition _expedition = SubUITransform.FindChild("00 - ExpeditionResult").GetComponent<Expedition>();
		_expedition.gameObject.SetActiveRecursively(true);
		_expedition.Init();
	}
	
	/// <summary>
	/// Applies the picked card's effect once per day, guarded by bUse_todayChance. Instant cards
	/// (gold, salary, item, essence, ruby) change the player data, save it and set the flag here.
	/// Timed cards go through Check_LeftTime, which records the card with a start time; this method
	/// does not set bUse_todayChance for them.
	/// </summary>
	public void CanNow_RewordAplly() 
	{
		if (PlayerData.instance.bUse_todayChance == false) {
			// 황금 카드
			if (_selectCard == ChanceCard.gold_chancecard) {
				PlayerData.instance.currentChanceCard = _selectCard;
				
				// A flat 30000 gold. It is also added to the day's extra-gold tally, and the save
				// records the same amount with its gold source.
				PlayerData.instance.gold += 30000*1;
				PlayerData.instance.today_etc_addgold += 30000;
				if (GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_Gold_NET(EGoldSource.GS_CHANCECARD_PLUS, 30000);
				}
				else {
					PlayerData.instance.Gold_Save();
				}
				
				GoldManager.instance.Rebuild();
				
				PlayerData.instance.bUse_todayChance = true;
			}
			
			// 세금 카드
			else if (_selectCard == ChanceCard.tax_chancecard) {
				Check_LeftTime(ChanceCardType._3HourApply);
			}
			
			// 급여 카드
			else if (_selectCard == ChanceCard.salary_chancecard) {
				PlayerData.instance.currentChanceCard = _selectCard;
				int temp = 0;
				// The reward is four times the total salary, with a floor of 20000. For example, a
				// salary of 6000 gives 24000, and a salary of 4000 gives 16000, so 20000 is paid.
				// Check_Salary is cached after the first call, so calling it again here does not
				// recount the units.
				if (Check_Salary()*4 > 20000*1)
				{
					temp = Check_Salary()*4; 
					PlayerData.instance.gold += Check_Salary()*4; 
					PlayerData.instance.today_etc_addgold += Check_Salary()*4*1;
				}
				else {
					temp = 20000;
					PlayerData.instance.gold += 20000*1;
					PlayerData.instance.today_etc_addgold += 20000*1;
				}
				if (GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_Gold_NET(EGoldSource.GS_CHANCECARD_PLUS, temp);
				}
				else {
					PlayerData.instance.Gold_Save();
				}
				
				GoldManager.instance.Rebuild();
				
				PlayerData.instance.bUse_todayChance = true;
			}
			
			// 아이템 카드
			else if (_selectCard == ChanceCard.item_chancecard) {
				PlayerData.instance.currentChanceCard = _selectCard;
				// The item is queued in the reward stack and not saved here.
				PlayerData.instance.Stack_rewardItem.item.Add(Check_itemUI());
				
				PlayerData.instance.bUse_todayChance = true;
			}
			
			// 변질의 정수 카드
			else if (_selectCard == ChanceCard.essence_chancecard) {
				PlayerData.instance.currentChanceCard = _selectCard;
				
				PlayerData.instance.current_Essence += 1000;
				PlayerData.instance.bUse_todayChance = true;
				
				if (GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_Essence_NET(1000);
				}
				else {
					PlayerData.instance.Save_Essence();
				}
				if (EssenceManager.instance != null) {
					EssenceManager.instance.Rebuild();
				}
				
				// The achievement counter rises by 500 even though the essence grant is 1000. Both
				// are saved and then checked for the EssenceAddictive achievement.
				PlayerData.instance.Achivement_value[20] += 500;
				
				if (!GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_One_Achivement(AchivementID.EssenceAddictive);
				}
				else {
					PlayerData.instance.Save_Achvmnt_EssenceAddictive_NET();
				}
				
				PlayerData.instance.AchivementMan.Check_One_Achivement(AchivementID.EssenceAddictive);
			}
			
			// 특수 킬러 멤버 카드
			else if (_selectCard == ChanceCard.uniqueUnit_chancecard) {
				List<SearchPlaceID> swaparray = StageManager.Can_Unlock_Place((StageID)PlayerData.instance.currentStageidx);

				
				// Random.Range with the int overload gives a value from 1 to swaparray.Count. That
				// number is cast directly to SearchPlaceID; the list's elements themselves are not
				// read.
				UnitComaData addComa = new UnitComaData((SearchPlaceID)Random.Range(1, swaparray.Count+1), Rarity.Elite);

				PlayerData.instance.unitComaDatas.Add(addComa);
				
				// Keeps a separate copy of the granted unit data, distinct from the entry added to
				// unitComaDatas.
				PlayerData.instance.DayChance_unitComaDatas = new UnitComaData(addComa.searchPlaceID, addComa.rarity);
				
				if (GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_UnitComaDatas_NET();
				}
				else {
					PlayerData.instance.unitComaDatas_Save();
				}

				Check_LeftTime(ChanceCardType.HourApply);
			}
			
			// 루비 카드
			else if (_selectCard == ChanceCard.ruby_chancecard) {
				// Unlike the other instant cards, the ruby card does not set currentChanceCard.
				PlayerData.instance.cash += 15;
				if (GameMain.instance.bNetworkPlayerData) {
					PlayerData.instance.Save_Cash_NET(ERubySource.RS_CHANCECARD_PLUS, 15);
				}
				else {
					PlayerData.instance.Cash_Save();
				}
				
				CashManager.instance.Rebuild();
				
				PlayerData.instance.bUse_todayChance = true;
			}
			
			// 제압 카드
			else if (_selectCard == ChanceCard.suppress_chancecard) {
				Check_LeftTime(ChanceCardType._3HourApply);
			}
			
			// 보물탐색, 공부, 단련, 방어 카드
			else if (_selectCard == ChanceCard.treasure_chancecard
				|| _selectCard == ChanceCard.study_chancecard
				|| _selectCard == ChanceCard.training_chancecard
				|| _selectCard == ChanceCard.defend_chancecard) {
				Check_LeftTime(ChanceCardType.DayApply);
			} 
		}
	}
	
	/// <summary>
	/// Splits nowdate by character position: 0-3 year, 4-5 month, 6-7 day, 8-9 hour, 10-11 minute,
	/// 12-13 second. Any characters after the 14th are ignored. It then stores the card, its
	/// duration type and that start time in PlayerData and posts a notice. A string shorter than 14
	/// characters leaves a part empty, and int.Parse throws on it.
	/// </summary>
	public void Check_LeftTime(ChanceCardType _ChanceCardType) 
	{
		string nowdate = PlayerData.instance.nowdate; // ex) 20121130123456
		char[] nowdatearray = PlayerData.instance.nowdate.ToCharArray();
		
		string year = string.Empty; // 年
		string month = string.Empty; // 月
		string day = string.Empty; // 日
		string Hour = string.Empty; // 時
		string minute = string.Empty; // 分
		string second = string.Empty; // 秒
		
		for(int i = 0 ;  i < nowdatearray.Length ; i++) {
			if (i >= 0 && i < 4) {
				year += nowdatearray[i].ToString();
			}
			else if (i >= 4 && i < 6) {
				month += nowdatearray[i].ToString();
			}
			else if (i >= 6 && i < 8) {
				day += nowdatearray[i].ToString();
			} 
			else if (i >= 8 && i < 10) {
				Hour += nowdatearray[i].ToString();
			}
			else if (i >= 10 && i < 12) {
				minute += nowdatearray[i].ToString();
			}
			else if (i >= 12 && i < 14) {
				second += nowdatearray[i].ToString();
			}
		}
		
		// The three branches differ only in the ChanceCardType they store and pass to the notice.
		// Any other type value records nothing but still saves the date below.
		if (_ChanceCardType == ChanceCardType.HourApply) {
			PlayerData.instance.currentChanceCard = _selectCard;
			PlayerData.instance.currentChanceCard_Type = ChanceCardType.HourApply;
			PlayerData.instance.currentChanceCard_settime = new System.DateTime(int.Parse(year)
																				,int.Parse(month)
																				,int.Parse(day)
																				,int.Parse(Hour)
																		  		,int.Parse(minute)
																				,int.Parse(second));
			NoticeListManager.instance.noticLists.AddChanceCardNotice(_selectCard, ChanceCardType.HourApply);
		}
		else if (_ChanceCardType == ChanceCardType._3HourApply) {
			PlayerData.instance.currentChanceCard = _selectCard;
			PlayerData.instance.currentChanceCard_Type = ChanceCardType._3HourApply;
			PlayerData.instance.currentChanceCard_settime = new System.DateTime(int.Parse(year)
																				,int.Parse(month)
																				,int.Parse(day)
																				,int.Parse(Hour)
																		  		,int.Parse(minute)
																				,int.Parse(second));
			NoticeListManager.instance.noticLists.AddChanceCardNotice(_selectCard, ChanceCardType._3HourApply);
		}
		else if (_ChanceCardType == ChanceCardType.DayApply) {
			PlayerData.instance.currentChanceCard = _selectCard;
			PlayerData.instance.currentChanceCard_Type = ChanceCardType.DayApply;
			PlayerData.instance.currentChanceCard_settime = new System.DateTime(int.Parse(year)
																				,int.Parse(month)
																				,int.Parse(day)
																				,int.Parse(Hour)
																		  		,int.Parse(minute)
																				,int.Parse(second));
			NoticeListManager.instance.noticLists.AddChanceCardNotice(_selectCard, ChanceCardType.DayApply);
		} // 모든 시간은 해당 게임 로직이 돌아가는 날을 적용합니다
		
		if (GameMain.instance.bNetworkPlayerData) {
			PlayerData.instance.Save_LastRealDate_NET();
		}
		else {
			PlayerData.instance.lastRealDate_Save(); // 현재 날짜 저장
		}
	}
	
	/// <summary>
	/// Sums the salary of every unit slot from 0 to WholeUnitIdx - 1 for which GetCharactorUI
	/// succeeds. The total is cached in PlayerData.Salary with SalaryCheck set, and later calls
	/// return the cache until something outside this method clears SalaryCheck.
	/// </summary>
	public int Check_Salary()
	{
		int returnnum = 0;
		
		if (!PlayerData.instance.SalaryCheck) {
			for(int i = 0 ; i < PlayerData.instance.WholeUnitIdx ; ++i)
			{
				CharactorUI swapCharInfo = null;
				
				if(PlayerData.instance.GetCharactorUI(i, ref swapCharInfo))
				{
					int unit_Salary = CharactorUI.Get_Salary(swapCharInfo);
					
					returnnum += unit_Salary;
				}
			}
			
			PlayerData.instance.Salary = returnnum;
			
			PlayerData.instance.SalaryCheck = true;
		}
		else {
			returnnum = PlayerData.instance.Salary;
		}
		
		return returnnum;
	}
	
	/// <summary>
	/// Builds a random two-star item. It collects every ItemID except none and those whose
	/// underlying value is above twinjavelin, then picks one uniformly. If no ID passes the filter,
	/// indexing addItem[0] throws.
	/// </summary>
	public ItemUI Check_itemUI() 
	{
		List<string> addItem = new List<string>();

		foreach (ItemID check_itemid in System.Enum.GetValues(typeof(ItemID))) {
			if (check_itemid == ItemID.none) {
				continue;
			}
			else if (check_itemid > ItemID.twinjavelin) {
				continue;
			}
			else {
				addItem.Add(check_itemid.ToString());
			}
		}
		
		// The name is converted back to an ItemID with Enum.Parse. If several names share one
		// value, they all count as separate entries, which raises that value's odds.
		ItemID temp = (ItemID)System.Enum.Parse(typeof(ItemID), addItem[Random.Range(0, addItem.Count)]);
		
		// The item is created with -1 as its second argument.
		ItemUI temp_itemui = new ItemUI(temp, -1);
		
		ItemStar star = ItemStar.Star2;

		temp_itemui.Set_Star(star);

		return temp_itemui;
	}
	
	// 여기서 직접링크
	public void CloseOrBack_SendMessage()
	{
		// Closes only when the child named "Close" is inactive. When that child is active, this
		// call does nothing.
		if (this.transform.FindChild("Close").gameObject.activeSelf == false) {
			OnClose();
		}
	}
	
	/// <summary>
	/// Satisfies IpanelDepthManager by exposing this panel's GameObject.
	/// </summary>
	public GameObject GetGameobject() {
		return gameObject;
	}
	
}
