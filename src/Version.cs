/*
 * Shows the server version from MDNetwork and the client version string in two labels when the
 * object starts.
 */
using UnityEngine;

public class Version : MonoBehaviour {

    public UIAnchor Myanchor;
    public UILabel server_val;
    public UILabel client_val;

	// Use this for initialization
	void Start () 
    {
        server_val.text = Singleton<MDNetwork>.Instance.version.ToString();
        client_val.text = Singleton<MobileCreateAccount>.Instance.m_currentClientVersion;
	}
	
}
