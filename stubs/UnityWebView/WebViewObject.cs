// Stand-in for unity-webview's WebViewObject (a native browser view): shows nothing, and keeps the URL and visibility it was given.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public string url;
	public bool visibility;

	// No page runs, so the page-to-game callback is never called.
	public void Init(Action<string> cb)
	{
	}

	public void SetMargins(int left, int top, int right, int bottom)
	{
	}

	public void LoadURL(string url)
	{
		this.url = url;
	}

	public void SetVisibility(bool v)
	{
		visibility = v;
	}
}
