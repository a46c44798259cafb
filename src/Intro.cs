/*
 * Runs the intro logo sequence. Awake finds the logo and fade objects, disables the fade animator
 * and shows only the logo child named "access". Start sends a request to the server URL from
 * MDNetwork. Once that request finishes, the coroutine waits until two seconds have passed since
 * the scene began, switches the logo to its "on" child and enables the fade animator.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Intro : MonoBehaviour
{
	GameObject			m_kLogo;
	GameObject			m_kLogIn;
	Animator			m_kFadeIn;

    bool                m_bAccess;
	float				m_fElapsedTime;

	public Intro()
	{

	}

	void Awake()
	{
		m_kLogIn = GameObject.Find("LogIn Root");

		m_kLogo = transform.Find("minidom_logo").gameObject;
		m_kFadeIn = transform.Find("fadein").GetComponent<Animator>();
		m_kFadeIn.enabled = false;

		SetState("access");
	}
	
	void Start()
	{
		// Without an MDNetwork instance no request is sent, so the logo stays on "access" and the
		// fade animator stays disabled.
		if (Singleton<MDNetwork>.Instance == null)
		{
			return;
		}
		WWW kWWW = new WWW(Singleton<MDNetwork>.Instance.GetServerUrl());
		StartCoroutine(StartSceneEvent(kWWW));

	}

	void Update()
	{
		// This running total is the clock that SetLogoState waits on.
		m_fElapsedTime += Time.deltaTime;
		if (m_bAccess == false && m_fElapsedTime > 30.0f)
		{
			return;
		}
	}

	void SetState(string strName)
	{
		if(m_kLogo == null)
		{
			return;
		}
		
		Transform kStateRoot = m_kLogo.GetComponent<Transform>();
		foreach(Transform kChild in kStateRoot)
		{
			bool bState = false;
			if(kChild.name == strName)
			{
				bState = true;
			}
			kChild.gameObject.SetActive(bState);
		}
	}

	IEnumerator StartSceneEvent(WWW www)
	{
		yield return StartCoroutine( WaitForRequest(www) );

		yield return StartCoroutine(SetLogoState());

		m_kFadeIn.enabled = true;
	}

    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        m_bAccess = true;
        Debug.Log("Server Access");

        www.Dispose();
    }

    IEnumerator SetLogoState()
    {
        while (m_fElapsedTime < 2.0f)
        {
            yield return null;
        }

		SetState("on");
    }
}
