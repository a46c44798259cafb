/*
 * Runs the title screen: pages fade in one after another, and a start tap then logs in or loads
 * the next scene. Update uses _deltatime as the alpha of every widget on the current page, raising
 * it to 1 and, except on the last page, lowering it back to 0 before the next page shows. Network
 * start chains a login request and then a handshake through MDNetwork events, and bStart blocks
 * repeat taps until a failure clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class titlePagesManager : MonoBehaviour {
	public float delaytime;
	public float _deltatime = 0.0f;
	
	public List<GameObject> pages = new List<GameObject>();
	public List<UIWidget> _widgets = new List<UIWidget>();
	
	
	public int index = 0;
	
	bool bshowup = false;	// 보여줍니다
	bool readyforstart = false;	// 게임로딩 시작 준비가 되었습니다.
	
	public void Awake () {
		
		// Handlers are added on every Awake and removed in OnDestroy.
		Singleton<MDNetwork>.Instance.HandshakePass += HandshakeResponse_Pass;
		Singleton<MDNetwork>.Instance.HandshakeFail += HandshakeResponse_Fail;
		Singleton<MDNetwork>.Instance.LoginPass += LoginResponse_Pass;//webrequestlogin
		Singleton<MDNetwork>.Instance.LoginFail += LoginResponse_Fail;
	}
	
	void OnDestroy () {
		Singleton<MDNetwork>.Instance.HandshakePass -= HandshakeResponse_Pass;
		Singleton<MDNetwork>.Instance.HandshakeFail -= HandshakeResponse_Fail;
		Singleton<MDNetwork>.Instance.LoginPass -= LoginResponse_Pass;
		Singleton<MDNetwork>.Instance.LoginFail -= LoginResponse_Fail;
	}
				
	public void Start () {
		
	 foreach(GameObject _page in pages) {
			_page.SetActiveRecursively(false);
		}
		
		pages[index].SetActiveRecursively(true);
		
		// Only the current page's widgets are faded; their alpha starts at 0 so the page fades in.
		_widgets = new List<UIWidget>(pages[index].GetComponentsInChildren<UIWidget>());
		
		foreach(UIWidget _widget in _widgets) {
			
			_widget.alpha = 0.0f;
			_deltatime = 0.0f;
			
			
		}
		
		// bgmCnt 0 starts the witches clip, 2 stops music, and any other value leaves music as it
		// is.
		if(PlayerData.instance.bgmCnt == 0) {
		SoundManager.instance.PlayBGMAudioProcess(SoundManager.instance.GetBGAudioClip("witches"), false, false);
		} else if(PlayerData.instance.bgmCnt == 2) {
			SoundManager.instance.StopBGMAudio();
		}
	}
	
	public void SetBoxCollider(bool _isTrue) {
		transform.FindChild("lobby").FindChild
			("main").GetComponent<MeshCollider>().enabled = _isTrue;
	}
	
	public void Update () {
		//	넘어가고 있는 도중에는 로딩 할수 없습니다.
		if(readyforstart == false && index == pages.Count - 1) {
			readyforstart = true;
		}
		
		if(bshowup == false) {
			if(_deltatime < 1.0f) {
				// Fade length is delaytime seconds: with delaytime 2 at 60 frames per second each
				// frame adds about 0.0083, reaching 1 after about 120 frames.
				_deltatime += (Time.deltaTime / delaytime);
			} else {
				_deltatime = 1.0f;
				bshowup = true;
			}
		//	넘어가는 도중
		} else {
			
			// On the last page _deltatime stays at 1, so that page never fades out.
			if(index < pages.Count - 1)
			{
				if(0.0 < _deltatime) {
					_deltatime -= (Time.deltaTime / delaytime);
				} else {
					_deltatime = 0.0f;
					pages[index].SetActiveRecursively(false);
					index += 1;
					pages[index].SetActiveRecursively(true);				
					_widgets = new List<UIWidget>(pages[index].GetComponentsInChildren<UIWidget>());				
					foreach(UIWidget _widget in _widgets) {
						
						_widget.alpha = 0.0f;
						_deltatime = 0.0f;
							
					}
					bshowup = false;
				}
			}
		}
		
		// Once _deltatime is clamped to exactly 1, widgets keep the last alpha written.
		if(_deltatime != 1 && _widgets != null) {
			foreach(UIWidget _widget in _widgets) {
				_widget.alpha = _deltatime;
			}
		}
	}
	
	
	/// <summary>
	/// Skips the rest of the current fade and shows the next page at alpha 0 to fade in; does
	/// nothing on the last page.
	/// </summary>
	public void TryClick() {
		if (index + 1 < pages.Count)
		{
			pages[index].SetActiveRecursively(false);
			index += 1;
			pages[index].SetActiveRecursively(true);				
			_widgets = new List<UIWidget>(pages[index].GetComponentsInChildren<UIWidget>());				
			foreach(UIWidget _widget in _widgets) {			
				_widget.alpha = 0.0f;
				_deltatime = 0.0f;					
			}
			bshowup = false;
		}
	}
	
	public void OnMobileVersionStart()
	{
		// Blanks the message name on the lobby main button before the delayed check runs.
		transform.FindChild("lobby").FindChild("main").GetComponent<UIButtonMessage>().functionName = string.Empty;
		
		StartCoroutine(NulluidCheck());		
	}
	
	
	IEnumerator NulluidCheck()
	{
		// Waits 3 seconds, then shows the login warning if there is no UID, otherwise sends a new
		// login with the UID, "google" and the client version.
		yield return new WaitForSeconds(3.0f);
				
		
		if (string.IsNullOrEmpty (PlayerData.instance.UID))
		{
			GameObject.Find("LogIn Root").transform.FindChild("GoogleLoginDescWarnning").GetComponent<GoogleLoginDescWarning>().Init();
		}
		else
		{
			Singleton<MDNetwork>.Instance.WebRequestNewLogin(PlayerData.instance.UID, "google",Singleton<MobileCreateAccount>.Instance.m_currentClientVersion);
		}
		
		
	}

	public void OnPcVersionStart() {
		
		if(readyforstart == false || bStart == true) {
			//로딩준비가 안됐거나 로딩시작한채로 2번 이상 클릭을 하면 리턴
			return;
		}
		
		bStart = true;
		
		// With network player data, login goes through LoginResponse_Pass and
		// HandshakeResponse_Pass before any scene loads; otherwise the opening flag is read now
		// and the Loading scene opens at once.
		if (GameMain.instance.bNetworkPlayerData) {
			PlayerData.instance.typing.gameObject.SetActiveRecursively(false);
			Singleton<MDNetwork>.Instance.WebRequestLogin(PlayerData.instance.Playername, PlayerData.instance.Playerpassword, PlayerData.instance.AccountGUID);
		} else if (PlayerData.instance != null) {
			
			PlayerData.instance.Load_Opening();
			
			if(PlayerData.instance.isHaveseenOpening) {		
				PlayerData.instance.TargetScene_forFirstLoading = "Main";
				Application.LoadLevel("Loading");		
				GameMain.instance.levelNameForQuit = "Loading";
			}
			else{		
				PlayerData.instance.TargetScene_forFirstLoading = "Cutscene";
				Application.LoadLevel("Loading");
				GameMain.instance.levelNameForQuit = "Loading";
			}
		} else {
			PlayerData.instance.TargetScene_forFirstLoading = "Main";
			Application.LoadLevel("Loading");
			GameMain.instance.levelNameForQuit = "Loading";
		}
	}
	
	private bool bStart;
	
	void HandshakeResponse_Pass(EReturnCodes returnCode)
	{
		bStart = true;
		PlayerData.instance.LOGGEDIN = true;
		
		PlayerData.instance.Load_Opening();
		
		// A seen opening sends the Loading scene on to Main, otherwise on to Cutscene.
		if(PlayerData.instance.isHaveseenOpening) {		
			PlayerData.instance.TargetScene_forFirstLoading = "Main";
			Application.LoadLevel("Loading");		
			GameMain.instance.levelNameForQuit = "Loading";
		}
		else{		
			PlayerData.instance.TargetScene_forFirstLoading = "Cutscene";
			Application.LoadLevel("Loading");
			GameMain.instance.levelNameForQuit = "Loading";
		}	
	}
	
	void HandshakeResponse_Fail(EReturnCodes returnCode)
	{
		// The start can be tapped again.
		bStart = false;
	}
	
	void LoginResponse_Pass(EReturnCodes returnCode)
	{
		// A passed login only starts the app server handshake; scenes load after the handshake
		// passes.
		Singleton<MDNetwork>.Instance.WebRequestHandshakeAppServer (PlayerData.instance.Playername);
	}
	
	void LoginResponse_Fail(EReturnCodes returnCode)
	{
		// The start can be tapped again.
		bStart = false;
	}
}
