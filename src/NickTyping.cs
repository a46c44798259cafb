/*
 * Drives a nickname-and-password entry panel used both to create an account and to log in. Awake
 * hooks two result callbacks onto the MDNetwork singleton, and Set fills the labels and hides the
 * submit button. Update then re-enables the button each frame only while the inputs are
 * acceptable. OnConfirm either sends a web account request, whose outcome comes back through
 * AccountCreate_Pass or AccountCreate_Fail, or hands the values straight to the target's
 * PlayerData. The alreadyConfirm flag blocks a second submit until Set or one of the callbacks
 * clears it.
 */
using UnityEngine;
using FiveRocksUnity;

public class NickTyping : MonoBehaviour
{
	/// <summary>
	/// Set to true by OnConfirm and cleared by Set, AccountCreate_Pass and AccountCreate_Fail;
	/// while it is true, further OnConfirm calls do nothing.
	/// </summary>
	bool alreadyConfirm;
	public UILabel _Maintitle;
	
	public UILabel _title;
	public UILabel _message_nick;
	public UILabel _title2;
	public UILabel _message_password;
	public UIInput _input_password;
	
	public UILabel _message_voucher;

	public Transform _target;
	public GameObject SubmitObj;
	
	void Awake ()
	{
		// Registered in Awake so the callbacks are in place before OnConfirm can start a request.
		Singleton<MDNetwork>.Instance.CreateAccountPass	= this.AccountCreate_Pass;
		Singleton<MDNetwork>.Instance.CreateAccountFail	= this.AccountCreate_Fail;
	}
	
	public void SetMainTitle(bool FirstTime)
	{
		if (FirstTime)
		{
			_Maintitle.text = Localization.instance.Get("Create");
		}
		else
		{
			_Maintitle.text = Localization.instance.Get("Login");
		}
	}
	
	public void Set(string title, string nickname, string title2, string password)
	{
		// Clears the submit guard so that a reopened panel accepts a new confirm.
		alreadyConfirm = false;
		
		// Each label falls back to a scene lookup by object name when it was not wired in the
		// inspector; GetComponent on a missing object would throw here.
		if(_title == null)
			_title = GameObject.Find("label title").GetComponent<UILabel>();
		if(!string.IsNullOrEmpty(title)) 
			_title.text = Localization.instance.Get(title);
		else
			_title.text = string.Empty;
		
		
		if(_message_nick == null)
			_message_nick = GameObject.Find("nick - label message").GetComponent<UILabel>();
		if(!string.IsNullOrEmpty(nickname))
		{
			_message_nick.text = nickname;
		}
		else 
			_message_nick.text = string.Empty;

		
		if(_title2 == null) 
			_title2 = GameObject.Find("label title2").GetComponent<UILabel>();
		if(!string.IsNullOrEmpty(title2)) 
			_title2.text = Localization.instance.Get(title2);
		else
			_title2.text = string.Empty;
		
		
		if(_message_password == null)
			_message_password = GameObject.Find("pass - label message").GetComponent<UILabel>();
		if(!string.IsNullOrEmpty(password))
			_input_password.text = password;
		else
			_message_password.text = string.Empty;
		
		// Submit starts hidden; Update decides on the next frame whether to show it.
		SubmitObj.gameObject.SetActiveRecursively(false);
	}
	
	public void Update()
	{
		// CanUseID is reached only after the nickname is known to be non-empty, which keeps its
		// first-character index in range.
		if(!string.IsNullOrEmpty(_message_nick.text) && CanUseID(_message_nick.text) && !string.IsNullOrEmpty(_message_password.text))
		{
			SubmitObj.gameObject.SetActiveRecursively(true);
		} else {
			SubmitObj.gameObject.SetActiveRecursively(false);
		}
	}
	
	public bool CanUseID(string str)
	{
		// Rejects names whose first character is '0': "0abc" gives false and "a0bc" gives true. An
		// empty string would fail at the index, so callers check for empty first.
		char[] chr = str.ToCharArray();
		if(chr[0] == '0') return false;
		
		return true;
	}
	
	public void OnConfirm()
	{
		if(!alreadyConfirm && !string.IsNullOrEmpty(_message_nick.text) && !string.IsNullOrEmpty(_message_password.text))
		{
			alreadyConfirm = true;  //button pressed

            // In network mode the result arrives later through the callbacks registered in Awake,
            // and the panel stays open until then.
            if( GameMain.instance.bNetworkPlayerData ) 
            {
                Singleton<MDNetwork>.Instance.WebRequestCreateAccount(_message_nick.text, _message_password.text );
            }
            else 
            {
                // Offline path: the values go directly to PlayerData and the panel closes at once,
                // leaving alreadyConfirm set until Set runs again.
                _target.GetComponent<PlayerData>().Res_Typing(_message_nick.text, _message_password.text);

			    gameObject.SetActiveRecursively(false);
            }
			
			return;
		}
	}

	
	void AccountCreate_Pass(string guidString, string email)
	{		
		alreadyConfirm = false;
		// The typed credentials, the returned GUID and the email are written into the target's
		// PlayerData before SaveAuthData, so the save includes them.
		_target.GetComponent<PlayerData>().Playername = _message_nick.text;
		FiveRocks.SetUserId(_message_nick.text);
		_target.GetComponent<PlayerData>().Playerpassword = _message_password.text;
		_target.GetComponent<PlayerData>().AccountGUID = guidString;
		_target.GetComponent<PlayerData>().Email = email;
		
		_target.GetComponent<PlayerData>().SaveAuthData();
		
		// An empty email sends the player to email entry; otherwise the "Notice" placement is
		// requested and shown only when PlayerData allows it.
		if(string.IsNullOrEmpty(_target.GetComponent<PlayerData>().Email))
		{
			_target.GetComponent<PlayerData>().OpenEmailTyping();
		}
		else
		{
			FiveRocks.RequestPlacementContent("Notice");
			if ( PlayerData.instance.CanShowOnPlacement )
			{
				FiveRocks.ShowPlacementContent("Notice");
			}
		}
		
		gameObject.SetActiveRecursively(false);
	}

	void AccountCreate_Fail(string guidString, string email)
	{
		alreadyConfirm = false;
		// Clearing the password label makes Update hide the submit button until a password is
		// entered again.
		_message_password.text = string.Empty;
	}	
}
