/*
 * Toggles auto-equip. The value is copied from PlayerData in Set, edited locally, and written to
 * PlayerData and a per-player PlayerPrefs key only in OnSave.
 */
using System.Collections.Generic;

public class SetupButton_AutoEquip : SetupButton
{
	private bool m_bAuto;
	private List<string> m_kLocalKey;
	
	void Awake()
	{
		m_kLocalKey = new List<string>(new string[]
		{
			"Equip_Manual",
			"Equip_Auto",			
		} );
	}
	
	public override void Set()
	{
		m_bAuto = PlayerData.instance.m_bIsAutoEquip;
		Rebuild();
	}
	
	public override void Rebuild()
	{
		_title.text = Localization.instance.Get("Equip");
		// Index 0 picks "Equip_Manual" and index 1 picks "Equip_Auto".
		int iIndex = m_bAuto ? 1 : 0;
		_val.text = Localization.instance.Get(m_kLocalKey[iIndex]);
	}
	

	public void OnLeft()
	{
		m_bAuto = !m_bAuto;
		Rebuild();
	}
	
	public void OnRight()
	{
		m_bAuto = !m_bAuto;		
		Rebuild();
	}
	
	public override void OnSave()
	{
		PlayerData.instance.m_bIsAutoEquip = m_bAuto;
		UnityEngine.PlayerPrefs.SetInt(PlayerData.instance.Playername + "isEquip", m_bAuto ? 1 : 0);		
	}
	
	
}
