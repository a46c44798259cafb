/*
 * Shows one stage entry with a max-level label and a localized region name. On click, it tells the
 * machine unit manager which stage index was chosen.
 */
using UnityEngine;

public class Item_MachineStarPig : MonoBehaviour 
{
	public	MachineUnitManger	m_machineUnitManager;

	private	UILabel				m_LabelLevel;
	private	UILabel 			m_LabelCityName;

	private Transform			m_trItemMachineStarPig;
	private	int					m_starIdx;

	public void Init(int _exist, int _star, int _stageIdx)
	{
		InitUI();

		// The stage index is kept for OnClick to pass on.
		m_starIdx = _stageIdx;

		m_LabelLevel.text	= Localization.instance.Get("UpGradeMAX");

		string cityName = string.Empty;

		// Indexes 0 to 6 map to seven region names; any other value leaves the city label empty.
		if(_stageIdx == 0)
			cityName  = Localization.instance.Get("Kingdom");
		else if(_stageIdx == 1)
			cityName  = Localization.instance.Get("Forest");
		else if(_stageIdx == 2)
			cityName  = Localization.instance.Get("Desert");
		else if(_stageIdx == 3)
			cityName  = Localization.instance.Get("Seaside");
		else if(_stageIdx == 4)
			cityName  = Localization.instance.Get("Volcano");
		else if(_stageIdx == 5)
			cityName  = Localization.instance.Get("Plateau");
		else if(_stageIdx == 6)
			cityName  = Localization.instance.Get("Valley");

		m_LabelCityName.text = cityName;
	}

	/// <summary>
	/// Inits the UI.
	/// </summary>
	void InitUI()
	{
		// The cached transform serves as a one-time guard for the label lookups.
		if(m_trItemMachineStarPig == null)
		{
			m_trItemMachineStarPig = transform;

			m_LabelLevel	= m_trItemMachineStarPig.FindChild("Label_level").GetComponent<UILabel>();
			m_LabelCityName	= m_trItemMachineStarPig.FindChild("Label_city").GetComponent<UILabel>();
		}
	}

	/// <summary>
	/// Acitves the star object.
	/// </summary>
	/// <param name="_isActive">If set to <c>true</c> is active.</param>
	public void AcitveStarObject(bool _isActive)
	{
		this.gameObject.SetActive(_isActive);
	}

	/// <summary>
	/// m_machineUnitManager is public and not set here, so it must be assigned before a click.
	/// </summary>
	public void OnClick()
	{
		// 소환된 캐릭터을 선택했다고 넘겨줘라. 
		m_machineUnitManager.SelectUnitForStarPig(m_starIdx);
	}
}
