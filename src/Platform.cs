/*
 * Sends a store purchase receipt to a payment server and reports the outcome to StoreManager, and
 * can open and close an in-game web view on mobile. A verify call reports a wait, posts the fields
 * from a coroutine, then either a network error or the parsed reply's status leads to success or
 * failure. The static Instance is set by the first Awake, and that object survives scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using MiniJSON;

public class Platform : MonoBehaviour {
	
	private const string PLATFORM_SERVER_URL = "https://platform.example";
	
	//웹뷰 추가 webViewObject
	public WebViewObject m_webViewObject;
	public GameObject WebviewFrameObj;
	
	/// <summary>
	/// Accepts a long or a numeric string; e.g. "12" gives 12, while a missing key, unparsable text
	/// or any other type gives 0.
	/// </summary>
	private int JsonGetInt(Dictionary<string, System.Object> dict, string key) {
		System.Object obj = null;
		if (dict.TryGetValue(key, out obj)) {
			if (obj is long) {
				return (int)(long)obj;
			}
			if (obj is string) {
				int result = 0;
				if (int.TryParse((string)obj, out result)) {
					return result;
				}
			}
		}
		return 0;
	}
	
	/// <summary>
	/// Only a real JSON boolean counts; a missing key or a string such as "true" gives false.
	/// </summary>
	private bool JsonGetBool(Dictionary<string, System.Object> dict, string key) {
		System.Object obj = null;
		if (dict.TryGetValue(key, out obj) && obj is bool) {
			return (bool)obj;
		}
		return false;
	}
	
	private static Platform Instance;
	public static Platform instance {
		get {
			return Instance;
		}
	}
	
	private static System.Action<string> hr;
	
	/// <summary>
	/// Later copies do not replace Instance, and they are not destroyed here.
	/// </summary>
	void Awake() {
		if (Instance == null) {
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	public void WebRequestDoVerify_Google (
				string memberId, string provider, string marketCode, string marketAccount,
				string productId, string price, string receipt, string signature) {
		// The wait state is reported before the request starts; the receipt and signature are
		// posted but not logged.
		VerifyWait();
		Debug.Log("[PLATFORM] Sending WebRequestDoVerify");
		Debug.Log("plat form gameId=MINIDOM");
		Debug.Log("memberId=" + memberId);
		Debug.Log("provider=" + provider);
		Debug.Log("marketCode=" + marketCode);
		Debug.Log("marketAccount=" + marketAccount);
		Debug.Log("productId=" + productId);
		Debug.Log("price=" + price);
		
		string targetUrl = PLATFORM_SERVER_URL + "/payment/verify_purchase.pt";
		Dictionary<string, string> post = new Dictionary<string, string>();
		
		post.Add("gameId", "MINIDOM");
		post.Add("memberId", memberId);
		post.Add("provider", provider);
		post.Add("marketCode", marketCode);
		post.Add("marketAccount", marketAccount);
		post.Add("productId", productId);
		post.Add("price", price);
		post.Add("receipt", receipt);
		post.Add("signature", signature);
		
		StartCoroutine(RequestWebCommand_DoVerify_Google(targetUrl, post));
	}
	
	
	private IEnumerator RequestWebCommand_DoVerify_Google(string targeturl, Dictionary<string, string> post)
	{
		WWWForm form = new WWWForm ();
		
		foreach (KeyValuePair<string, string> post_arg in post) {
			form.AddField (post_arg.Key, post_arg.Value);
		}
		
		WWW www = new WWW (targeturl, form);

		// The timeout counts frame time, so about 5 seconds of play; a stalled request leaves the
		// loop while still unfinished.
		float waitTime = 5f;
		
		while (!www.isDone)
		{
			yield return 0;
			waitTime -= Time.deltaTime;
			
			if (waitTime <= 0)
			{
				break;
			}
		}
		
		if (www.isDone)
		{
			if (www.error != null)
			{
				ProcessWebRequestFailed (www.error);
			}
			else
			{
				ProcessWebResult_DoVerify_Google (www.text);
			}
		}
		else
		{
			// After a timeout the same fields are posted again in a new coroutine with a fresh 5
			// second budget.
			Debug.Log ("**** RESENDING WEBREQUEST : " + post + " ****");
		
			StartCoroutine(RequestWebCommand_DoVerify_Google(targeturl, post));
		}
		yield return null;
	}
		
	private void ProcessWebResult_DoVerify_Google (string textRaw)
	{
		// An empty reply reports neither success nor failure.
		if (string.IsNullOrEmpty (textRaw))	
			return;	
			
		System.Object obj = MiniJSON.Json.Deserialize(textRaw);
		// The reply must be a JSON object; its status field alone decides the outcome.
		Dictionary<string, System.Object> deserialized = (Dictionary<string, System.Object>)obj;
		
		bool status = JsonGetBool(deserialized, "status");
		
		
		if(status) {
			VerifySuccess();
		} else {
			// status is false here, so the error text is always False_RECEIPT(Google).
			VerifyFail(status + "_RECEIPT(Google)");
		}
		
		Debug.Log("**** ProcessWebResult_DoVerify_Google : " + textRaw + " ****");
	}
	
	private void ProcessWebRequestFailed (string textRaw)
	{
		VerifyFail(textRaw);
		Debug.Log("[PLATFORM] Error: " + textRaw);
	}
	
	public void VerifyWait()
	{
		StoreManager.instance.Purchase_Wait();
	}
	public void VerifySuccess()
	{
		StoreManager.instance.Purchase_Success();
	}
	
	public void VerifyFail(string error)
	{
		StoreManager.instance.Purchase_Fail(error);
	}
	
	public void OpenNoticeWeb()
	{
	}
	
	
	public void OpenTerm1()
	{
	}
	
	public void OpenTerm2()
	{
	}
	
	public void CloseNoticeWeb()
	{
		CloseWebView();
		
	}
	
	public void Update()
	{
		
	}
	
	void OpenWebView(string web, int left, int top, int right, int bottom)
	{
		// Opens only when none is open and only on Android or iOS; the margins are passed straight
		// to the web view.
		if(m_webViewObject == null && (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer))
		{
			WebviewFrameObj.SetActiveRecursively(true);
		
			string localUrl = string.Format("{0}", web);
			Debug.Log(localUrl);
			
			m_webViewObject = new GameObject("WebViewObject").AddComponent<WebViewObject>();
			NGUITools.SetLayer(m_webViewObject.gameObject, 26);
			m_webViewObject.name = "WebView";
			
			m_webViewObject.transform.parent = WebviewFrameObj.transform.parent;
			m_webViewObject.transform.localPosition = new Vector3(0, 0, 0);
			
			m_webViewObject.Init(
				(msg) => {
					Debug.Log(string.Format("CallFromJS[{0}]", msg));
				});
				
			m_webViewObject.SetMargins(left, top, right, bottom);
			
			m_webViewObject.LoadURL(localUrl);
			
			m_webViewObject.SetVisibility(true);
		}
		else
			Debug.Log("Already WebView Open");
	}
	
	public void CloseWebView()
	{
		if(m_webViewObject != null)
		{
			// Destroys the stored web view component immediately and hides the frame object.
			DestroyImmediate(m_webViewObject);
			WebviewFrameObj.SetActiveRecursively(false);
		}
		else
			Debug.Log("WebView Not exist");
	}

}
