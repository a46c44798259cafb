/*
 * Settles one day's accounts. Set stores the four income and expense amounts, derives their totals
 * and counts a profitable day toward the TopCEO achievement. It then plays the tax sound, applies
 * the net change to the player's gold and clears the day's counters. Finally it saves locally or
 * over the network and rebuilds GoldManager.
 */
using UnityEngine;

public class MiniReport : MonoBehaviour {
	public Report	report;

	public int		tax_addgold;
	public int		etc_addgold;

	public int		salary_subgold;
	public int		etc_subgold;

	public int		add_val;
	public int		sub_val;

	public int		sum_val;

	public void Set( int _tax_addgold, int _etc_addgold, int _salary_subgold, int _etc_subgold )
	{
		tax_addgold = _tax_addgold;
		etc_addgold = _etc_addgold;

		add_val = tax_addgold + etc_addgold;

		salary_subgold = _salary_subgold;
		etc_subgold = _etc_subgold;

		sub_val = salary_subgold + etc_subgold;

		// sum_val includes the etc amounts, but only tax minus salary is applied to gold below.
		// For example, tax 100, etc income 20, salary 50 and etc expense 10 give sum_val 60 and a
		// gold change of 50.
		sum_val = add_val - sub_val;

		// Only a strictly positive total counts: achievement counter 11 is raised, saved by the
		// current mode, then checked.
		if( sum_val > 0 ) {
			PlayerData.instance.Achivement_value[ 11 ] += 1;
			if( !GameMain.instance.bNetworkPlayerData ) {
				PlayerData.instance.Save_One_Achivement( AchivementID.TopCEO );
			}
			else {
				PlayerData.instance.Save_Achvmnt_TopCEO_NET();
			}

			PlayerData.instance.AchivementMan.Check_One_Achivement( AchivementID.TopCEO );
		}
		// 수금 효과음...
		if( SoundManager.instance != null ) {
			SoundManager.instance.PlaySEAudioProcess( TaxGain_Sound, false );
		}

		int	note_vaue = 0;																	// missionlog_290

		// Gold is floored at zero. For example with 50 gold, tax 10 and salary 100, gold becomes 0
		// and the logged amount is -50.
		if( PlayerData.instance.gold + ( tax_addgold - salary_subgold ) < 0 ) {				// 이번 결산으로 골드가 음수가 되면 밑바닥..만 저장
			note_vaue = -PlayerData.instance.gold;
			PlayerData.instance.gold = 0;
		}
		else {
			note_vaue = ( tax_addgold - salary_subgold );
			PlayerData.instance.gold += ( tax_addgold - salary_subgold );
		}

		// The day's counters on PlayerData are reset after their values were copied into this
		// object's fields.
		PlayerData.instance.today_tax_addgold = 0;
		PlayerData.instance.today_etc_addgold = 0;
		PlayerData.instance.today_salary_subgold = 0;
		PlayerData.instance.today_etc_subgold = 0;

		if( GameMain.instance.bNetworkPlayerData ) {							// 네트워크 버전						
			// A zero change is logged under the plus source.
			if( note_vaue >= 0) {
				PlayerData.instance.Save_Gold_NET( EGoldSource.GS_SALARY_PLUS, note_vaue );
			}
			else {
				PlayerData.instance.Save_Gold_NET( EGoldSource.GS_SALARY_MINUS, note_vaue );
			}
		}
		else {									// 로컬 버전
			PlayerData.instance.Gold_Save();
		}

		GoldManager.instance.Rebuild();
	}

	public AudioClip	TaxGain_Sound;
}
