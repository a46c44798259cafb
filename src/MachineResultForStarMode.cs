/*
 * Shows the result panel after a star-mode machine upgrade: Success_Result raises the unit's
 * rarity by one step, grants 5 spendable points, fills in the panel and saves the unit. AddVital,
 * AddATK and AddDEF each move one point from addPoint into a pending temp total, and every change
 * calls AddPoint_Rebuild to redraw the panel from the unit's stats plus those pending totals.
 * ADD_Comfirm folds the pending totals into the unit's *_ADD stats, while ADD_Cancel gives them
 * back to addPoint. OnClose also folds them in, then resets the Machine page to mode selection and
 * hides this panel.
 */
using UnityEngine;

public class MachineResultForStarMode : MonoBehaviour
{
    public Machine	machinePage;
	public CharactorUI targetUnit;
	/// <summary>
	/// Pending points chosen but not yet applied to the unit; Success_Result, ADD_Comfirm,
	/// ADD_Cancel and OnClose set them back to zero.
	/// </summary>
	public float temp_ADDVITAL;
	public float temp_ADDATK;
	public float temp_ADDDEF;

	/// <summary>
	/// Shown by AddPoint_Rebuild only while the pending total is above zero.
	/// </summary>
	public GameObject AddOptionObj;
	
	public GameObject	Success_levelup;
	public UILabel Desc_MachinResult;
	public UILabel m_LabelUnitName;
	
	public AudioClip LevelUP_Sound;
	GameObject m_confirmButton;
	
	public void Success_Result(CharactorUI _targetUnit)
	{		
		// Pending totals are cleared first so leftovers from an earlier result do not appear in
		// the new display.
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;
		
		targetUnit = _targetUnit;
		
		m_LabelUnitName.text = targetUnit.Name;
		Desc_MachinResult.text = Localization.instance.Get("Success_Desc_MachinResult");
		
		if(SoundManager.instance!=null)
			SoundManager.instance.PlayVoiceProcess(VoiceEventType.MachineResult , 2 , false);

		// Adds to any unspent addPoint the unit already had, so the pool can exceed 5.
		targetUnit.addPoint+=5;

			if(SoundManager.instance!=null)
				SoundManager.instance.PlaySEAudioProcess( LevelUP_Sound , true );


			Utilities.Find(Success_levelup.transform , "unit icon").GetComponent<UISprite>().spriteName = targetUnit.spriteName;

			string spriteNameCur = string.Empty;
			
			// Maps the current rarity to its star sprite; a rarity outside these six leaves the
			// sprite name empty.
			if( _targetUnit.rarity == Rarity.Common)			spriteNameCur = "star1";
			else if(_targetUnit.rarity == Rarity.Veteran)	spriteNameCur = "star2";
			else if(_targetUnit.rarity == Rarity.Elite)		spriteNameCur = "star3";
			else if(_targetUnit.rarity == Rarity.Ace)		spriteNameCur = "star4";
			else if(_targetUnit.rarity == Rarity.Hero)		spriteNameCur = "star5";
			else if(_targetUnit.rarity == Rarity.Legendary)	spriteNameCur = "star6";
		Utilities.Find(Success_levelup.transform , "Sprite_curRarity").GetComponent<UISprite>().spriteName = spriteNameCur;

			string spriteNameNext = string.Empty;
			
			// The next sprite takes the enum's integer value plus 2, so it names the following
			// rarity only if the enum runs from 0 in the order above, e.g. value 0 (Common, star1)
			// gives "star2".
			int num = (int)_targetUnit.rarity;
			num+=2;
			spriteNameNext = "star"+ num.ToString();
			
			// Rarity is raised only after both sprite names were built from the old value.
			_targetUnit.rarity+=1; 
			
			Utilities.Find(Success_levelup.transform , "Sprite_nextRarity").GetComponent<UISprite>().spriteName = spriteNameNext;
		
		AddPoint_Rebuild();

		// Saves the new rarity and the granted points.
		CharactorUI.Save_Unit(targetUnit);
	}
	
	/// <summary>
	/// Each stat shows base plus saved bonus plus pending, e.g. VITAL 10, VITAL_ADD 3 and 2 pending
	/// show 15. The pending sum is also passed to Get_Salary.
	/// </summary>
	public void AddPoint_Rebuild()
	{
		Success_levelup.SetActiveRecursively(true);

		Utilities.Find(Utilities.Find(Success_levelup.transform , "salary"), "val").GetComponent<UILabel>().text = CharactorUI.Get_Salary(targetUnit , temp_ADDVITAL+temp_ADDATK+temp_ADDDEF).ToString();
		Utilities.Find(Utilities.Find(Success_levelup.transform , "00 - Vital"), "val").GetComponent<UILabel>().text = ( targetUnit.VITAL + targetUnit.VITAL_ADD + temp_ADDVITAL ).ToString();
		Utilities.Find(Utilities.Find(Success_levelup.transform , "01 - ATK"), "val").GetComponent<UILabel>().text = ( targetUnit.ATK + targetUnit.ATK_ADD + temp_ADDATK ).ToString();
		Utilities.Find(Utilities.Find(Success_levelup.transform , "02 - DEF"), "val").GetComponent<UILabel>().text = ( targetUnit.DEF + targetUnit.DEF_ADD + temp_ADDDEF ).ToString();

		// With no points left, the count is blanked and the add buttons are hidden, so the buttons
		// cannot spend below zero.
		if(targetUnit.addPoint <=0)
		{
			Utilities.Find(Success_levelup.transform , "addPoint").GetComponent<UILabel>().text = string.Empty;
			
			Utilities.Find(Utilities.Find(Success_levelup.transform , "00 - Vital"), "add").gameObject.SetActiveRecursively( false );
			Utilities.Find(Utilities.Find(Success_levelup.transform , "01 - ATK"), "add").gameObject.SetActiveRecursively( false );
			Utilities.Find(Utilities.Find(Success_levelup.transform , "02 - DEF"), "add").gameObject.SetActiveRecursively( false );
		}
		else
		{
			Utilities.Find(Success_levelup.transform , "addPoint").GetComponent<UILabel>().text = targetUnit.addPoint.ToString();
			
			Utilities.Find(Utilities.Find(Success_levelup.transform , "00 - Vital"), "add").gameObject.SetActiveRecursively( true );
			Utilities.Find(Utilities.Find(Success_levelup.transform , "01 - ATK"), "add").gameObject.SetActiveRecursively( true );
			Utilities.Find(Utilities.Find(Success_levelup.transform , "02 - DEF"), "add").gameObject.SetActiveRecursively( true );
		}

		if(temp_ADDVITAL+temp_ADDATK+temp_ADDDEF>0){
			AddOptionObj.SetActiveRecursively( true );
		}else{
			AddOptionObj.SetActiveRecursively( false );
		}
	}
	
	/// <summary>
	/// Moves one point into the pending Vital total; the rebuild then shows or hides the add
	/// buttons based on what remains.
	/// </summary>
	public void AddVital()
	{
		targetUnit.addPoint-=1;
		temp_ADDVITAL+=1;
		
		AddPoint_Rebuild();

	}
	
	public void AddATK()
	{
		// The buttons are hidden first; AddPoint_Rebuild shows them again if any points remain.
		Utilities.Find(Utilities.Find(Success_levelup.transform , "00 - Vital"), "add").gameObject.SetActiveRecursively( false );
		Utilities.Find(Utilities.Find(Success_levelup.transform , "01 - ATK"), "add").gameObject.SetActiveRecursively( false );
		Utilities.Find(Utilities.Find(Success_levelup.transform , "02 - DEF"), "add").gameObject.SetActiveRecursively( false );
		targetUnit.addPoint-=1;
		temp_ADDATK+=1;
		
		AddPoint_Rebuild();

	}
	
	public void AddDEF()
	{
		Utilities.Find(Utilities.Find(Success_levelup.transform , "00 - Vital"), "add").gameObject.SetActiveRecursively( false );
		Utilities.Find(Utilities.Find(Success_levelup.transform , "01 - ATK"), "add").gameObject.SetActiveRecursively( false );
		Utilities.Find(Utilities.Find(Success_levelup.transform , "02 - DEF"), "add").gameObject.SetActiveRecursively( false );
		targetUnit.addPoint-=1;
		temp_ADDDEF+=1;
		
		AddPoint_Rebuild();
		
	}
	
	public void ADD_Comfirm()
	{
		// addPoint was already reduced by the Add methods, so only the bonus fields change here.
		targetUnit.VITAL_ADD+=temp_ADDVITAL;
		targetUnit.ATK_ADD+=temp_ADDATK;
		targetUnit.DEF_ADD+=temp_ADDDEF;
		
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;
		
		CharactorUI.Save_Unit(targetUnit);
		AddPoint_Rebuild();
	}
	
	public void ADD_Cancel()
	{
		// The pending floats are cast back to int to return the unspent choice to the pool.
		targetUnit.addPoint+=(int)(temp_ADDVITAL+temp_ADDATK+temp_ADDDEF);
		CharactorUI.Save_Unit(targetUnit);
		
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;
		
		AddPoint_Rebuild();
	}
	
	public void	OnClose()
	{
		// Pending points are committed just as in ADD_Comfirm, so closing keeps choices that were
		// not confirmed.
		targetUnit.VITAL_ADD+=temp_ADDVITAL;
		targetUnit.ATK_ADD+=temp_ADDATK;
		targetUnit.DEF_ADD+=temp_ADDDEF;
		
		CharactorUI.Save_Unit(targetUnit);
		
		temp_ADDVITAL = 0;
		temp_ADDATK = 0;
		temp_ADDDEF = 0;
		
		if(SoundManager.instance!=null)
			SoundManager.instance.StopSEAudio();

		bool bparty = false;
		if(NoticeListManager.instance.noticLists != null)
			bparty = NoticeListManager.instance.noticLists.Can_PartyWork(0);

		if(machinePage.Unit_ObjMan!=null)
			machinePage.Unit_ObjMan.Close();

		machinePage.OnClose_forRetry();
		machinePage.gameObject.SetActiveRecursively(true);
		
		machinePage.isSetMode = false;
		machinePage.expMode = false;
		machinePage.mixMode = false;
		
		// Rewinding and then setting speed to -1 plays the mixer animation backwards.
		machinePage.MixxerObj.animation.Rewind();
		machinePage.MixxerObj.animation["Take 001"].speed=-1;
		machinePage.MixxerObj.animation.Play("Take 001");
		
		machinePage.ActiveButton.SetActiveRecursively(false);
		
		// Scale goes back to 1 for both the unit and sacrifice objects.
		machinePage._delta_scale = 1;
		machinePage._UnitObj.transform.localScale = new Vector3(machinePage._delta_scale , machinePage._delta_scale , machinePage._delta_scale);
		machinePage._SacrificeXPObj.transform.localScale = new Vector3(machinePage._delta_scale , machinePage._delta_scale , machinePage._delta_scale);
		
		if(machinePage.Unit_ObjMan!=null)
			machinePage.Unit_ObjMan.Close();
		if(machinePage.Unit_ObjMan2!=null)
			machinePage.Unit_ObjMan2.Close();
		
		// Clears the essence selection and every set/active flag on the Machine page.
		machinePage.selectXPessence = 0;
		machinePage.selectXPessenceLabel.text = string.Empty;
		machinePage.EssenceMan.OnClose();
		
		machinePage.isSetUnit = false;
		machinePage.isSetUnit2 = false;
		machinePage.isSetUnit3 = false;
		machinePage.isSetCard = false;
		machinePage.isShowconfirm = false;
		machinePage.bActive = false;
		machinePage.bAnimDone = false;
		
		// Puts the player back on the machine mode-select screen with the other sub-panels hidden.
		PlayerData.instance.machinemode = true;
		machinePage.ModeSelect.gameObject.SetActiveRecursively(true);
		machinePage.UnitMan.transform.gameObject.SetActiveRecursively(false);
		
		machinePage.XPCardMan.gameObject.SetActiveRecursively(false);
		machinePage._BlockFrame_Essence.gameObject.SetActiveRecursively(false);
		machinePage._BlockFrame_Mix.gameObject.SetActiveRecursively(false);
		machinePage.machinResultPage.gameObject.SetActiveRecursively(false);
		machinePage._DescObj.gameObject.SetActiveRecursively(false);
		machinePage.m_MachineStarPig.gameObject.SetActive(false);
		machinePage.CheckStarPigMenuActive();

		// This panel is hidden last, after the Machine page has been restored.
		this.gameObject.SetActiveRecursively(false);
	}
}
