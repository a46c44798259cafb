/*
 * Runs the invite code popup. OnOpen clears the labels, subscribes to MDNetwork's code and redeem
 * events and requests the player's own code; OnClose hides the popup and unsubscribes. OnConfirm
 * sends the typed code once and hides the buttons until the redeem result arrives. Copy and paste
 * go through PlayerData's clipboard calls.
 */
using UnityEngine;

public class InviteCode : MonoBehaviour
{
	public UILabel myinviteCode;
	public UILabel myinviteCodeCount;
	public UILabel inviteCode;
	public GameObject inviteCode_ConfirmObj;
	public GameObject inviteCode_CopyObj;
	public GameObject inviteCode_PasteObj;
	public UILabel inviteCode_Result;

	/// <summary>
	/// False while a redeem request is outstanding; OnConfirm ignores presses then, and the result
	/// handler resets it.
	/// </summary>
	public bool ready_sendRequest = true;

	void Awake()
	{
	}

	public void OnOpen()
	{
		ready_sendRequest = true;

		myinviteCode.text = string.Empty;
		myinviteCodeCount.text = string.Empty;
		inviteCode.text = string.Empty;
		inviteCode_ConfirmObj.SetActiveRecursively(true);
		inviteCode_CopyObj.SetActiveRecursively(true);
		inviteCode_PasteObj.SetActiveRecursively(true);
		
		inviteCode_Result.text = string.Empty;

		// call back
		Singleton<MDNetwork>.Instance.MyInviteCode_LoadPass += MyInviteCode_LoadPass;
		Singleton<MDNetwork>.Instance.InviteCodeSend_LoadPass += InviteCodeSend_LoadPass;

		WebRequest_MyInviteCode ();
	}

	// MyInviteCode
	void WebRequest_MyInviteCode()
	{
		// invite recommend code load (coupon code)
		Singleton<MDNetwork>.Instance.WebRequestGetMyRecommedCode();
	}

	// input invite code
	void WebRequest_InviteCodeSend(string Code)
	{
		Singleton<MDNetwork>.Instance.WebRequestRedeemVoucher(Code);
	}

	void MyInviteCode_LoadPass( string _myCode, int _myCount )
	{
		myinviteCode.text = _myCode;
		// The count is capped for display: 42 shows (30/30) and 12 shows (12/30).
		if(_myCount > 30)
		{
			myinviteCodeCount.text = Localization.instance.Get("MyCodeCount_InviteCode") + "(30/30)";
		}
		else
		{
			myinviteCodeCount.text = Localization.instance.Get("MyCodeCount_InviteCode") + "(" + _myCount.ToString () + "/30)";
		}
	}

	void InviteCodeSend_LoadPass(InviteCode_Result _Result)
	{
		ready_sendRequest = true;

		// Only a successful redeem fetches server gifts; the buttons and message are restored for
		// every result.
		if (_Result == InviteCode_Result.Success) {
			Singleton<MDNetwork>.Instance.WebRequestGetServerGifts();
		}

		inviteCode_ConfirmObj.SetActiveRecursively(true);
		inviteCode_CopyObj.SetActiveRecursively(true);
		inviteCode_PasteObj.SetActiveRecursively(true);
		// The result's enum name plus _InviteCode forms the localization key.
		inviteCode_Result.text = Localization.instance.Get(_Result.ToString()+"_InviteCode");
	}

	public void OnCopy()
	{
		PlayerData.instance.CallClipboardCOPY(myinviteCode.text);
	}

	public void OnPaste()
	{
		// Subscribes a one-shot handler that removes itself when the text arrives. Removal with a
		// new delegate works because delegates for the same method and target compare equal.
		PlayerData.instance.PasteClipboard_Load_Pass +=
			new PlayerData.CallBack_PasteClipboard(CallBackClipboardPASTE);
		PlayerData.instance.CallClipboardPASTE();
	}

	public void CallBackClipboardPASTE(string result)
	{
		PlayerData.instance.PasteClipboard_Load_Pass -=
			new PlayerData.CallBack_PasteClipboard(CallBackClipboardPASTE);
		inviteCode.text = result;
	}

	public void OnConfirm()
	{
		if (ready_sendRequest) {
			ready_sendRequest = false;

			inviteCode_ConfirmObj.SetActiveRecursively(false);
			inviteCode_CopyObj.SetActiveRecursively(false);
			inviteCode_PasteObj.SetActiveRecursively(false);

			WebRequest_InviteCodeSend(inviteCode.text);
		}
	}

	public void OnClose()
	{
		gameObject.SetActiveRecursively(false);

		Singleton<MDNetwork>.Instance.MyInviteCode_LoadPass -= MyInviteCode_LoadPass;
		Singleton<MDNetwork>.Instance.InviteCodeSend_LoadPass -= InviteCodeSend_LoadPass;
	}
}
