/*
 * Warning panel with retry and exit: retry redirects the lobby button to OnMobileVersionStart and
 * restarts Google sign-in, and exit quits the app.
 */
using UnityEngine;

public class GoogleLoginDescWarning : MonoBehaviour 
{
	public void Init()
	{
		gameObject.SetActive(true);

	}

	public void OnRetry()
	{
		GameObject.Find("LogIn Root").transform.FindChild("Pages").FindChild("lobby").FindChild("main").GetComponent<UIButtonMessage>().functionName = "OnMobileVersionStart";

		GameObject.Find("GameManager").transform.FindChild("NerdGPG").GetComponent<GPG>().GoogleLoginStart();
		
		gameObject.SetActive(false);
	}

	public void OnExit()
	{
		Application.Quit();
	}
}
