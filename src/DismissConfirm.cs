using UnityEngine;

/// <summary>
/// Asks whether to dismiss a unit. YES sends "Dismiss_Confirm_Yes" with the unit to the target,
/// NO (and the back key) sends "Dismiss_Confirm_No".
/// </summary>
public class DismissConfirm : MonoBehaviour, IpanelDepthManager
{
	public UILabel _message = null;

	/// <summary>
	/// Receives the answer, so it must be assigned before YES or NO runs.
	/// </summary>
	public Transform _target = null;
	PartyUnit unitData = null;

	void IpanelDepthManager.CloseOrBack_SendMessage()
	{
		this.NO();
	}

	/// <summary>
	/// message is a localization key.
	/// </summary>
	public void Set(string message, PartyUnit _unitData)
	{
		if (_message != null) _message.text = Localization.instance.Get(message);
		unitData = _unitData;
	}

	public void YES()
	{
		_target.SendMessage("Dismiss_Confirm_Yes", unitData);
	}

	public void NO()
	{
		_target.SendMessage("Dismiss_Confirm_No");
	}

	public GameObject GetGameobject() { return this.gameObject; }
}
