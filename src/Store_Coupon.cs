/*
 * Handles the coupon code entry field: it clears the field on open, fills it from the clipboard
 * through a PlayerData callback, and on confirm sends the code to Store.NewCouponSend before
 * clearing it again.
 */
using UnityEngine;

public class Store_Coupon : MonoBehaviour
{
	public UILabel	couponCode;
	public Store	storePage;
	
	public void OnOpen()
	{		
		couponCode.text = string.Empty;		
	}
	
	public void OnPaste()
	{
		// The handler is subscribed before the paste is requested. The callback then unsubscribes
		// itself, so each paste fills the field once.
		PlayerData.instance.PasteClipboard_Load_Pass += CallBackClipboardPASTE;
		PlayerData.instance.CallClipboardPASTE();
	}
	
	public void CallBackClipboardPASTE(string result)
	{
		PlayerData.instance.PasteClipboard_Load_Pass -= CallBackClipboardPASTE;
		couponCode.text = result;	
	}
	
	public void OnConfirm()
	{	
		storePage.NewCouponSend(couponCode.text);
		OnOpen();
	}
}
