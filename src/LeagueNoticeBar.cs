/*
 * Shows a scrolling, pulsing league warning bar. SetFewSec or SetAlready picks a message, and
 * ReSet lets the bar hide. Update starts one ClacStr coroutine at a time, which rewrites the label
 * and re-arms the cycle after DelayTime. Each cycle also steps the fade of every widget under the
 * bar.
 */
using UnityEngine;
using System.Collections;

public class LeagueNoticeBar : MonoBehaviour {
	private static LeagueNoticeBar Instance = null;
	public static LeagueNoticeBar instance
	{
		get { 
			return Instance; 
		}
	}

	public GameObject NoticeBarObj;
	public UILabel _label;

	public bool bFewSec = false;
	public bool bAlready = false;

	public float DelayTime = 0.05f;
	private bool bClac = true;
	private int removeIdx = 0;
	private string _showStr = string.Empty;
	private bool balpha = true;
	private float widget_alpha = 1f;
	public float alphaspeed_ratio = 1f;

	void Awake()
	{
		// The first instance to wake becomes the singleton; later ones are not registered.
		if(Instance == null)
		{
			Instance = this;
		}
	}

	public void ReSet()
	{
		removeIdx = 0;
		bFewSec = false;
		bAlready = false;
		balpha = true;
		widget_alpha = 1f;
	}

	public void SetFewSec()
	{
		removeIdx = 0;
		bFewSec = true;
		bAlready = false;
		balpha = true;
		widget_alpha = 1f;
	}

	public void SetAlready()
	{
		removeIdx = 0;
		bFewSec = false;
		bAlready = true;
		balpha = true;
		widget_alpha = 1f;
	}

	void Update()
	{
		if(bClac)
		{
			bClac = false;
			// bFewSec wins when both flags are set.
			if(bFewSec)
			{
				if(NoticeBarObj.active == false)
					NoticeBarObj.SetActiveRecursively(true);

				string temp = Localization.instance.Get("LeagueWarnning_FewSeconds");
				StartCoroutine(ClacStr(temp));
				ClacAlpha();
                return;
			}
			else if(bAlready)
			{
				if(NoticeBarObj.active == false)
					NoticeBarObj.SetActiveRecursively(true);
				
				string temp = Localization.instance.Get("LeagueWarnning_Ready");
				StartCoroutine(ClacStr(temp));
				ClacAlpha();
                return;
			}
			else
			{
				if(NoticeBarObj.active == true)
					NoticeBarObj.SetActiveRecursively(false);

				// With no message, bClac stays set, so the flags are checked again on the next
				// frame.
				bClac = true;
				return;
			}
		}
	}

	void ClacAlpha()
	{
		if(balpha)
		{
			// widget_alpha bounces between 0 and 1, moving by Time.deltaTime * alphaspeed_ratio
			// per call.
			widget_alpha -= (Time.deltaTime*alphaspeed_ratio);
			if(widget_alpha < 0f)
			{
				widget_alpha = 0f;
				balpha = false;
			}
		}
		else
		{
			widget_alpha += (Time.deltaTime*alphaspeed_ratio);
			if(widget_alpha > 1f)
			{
				widget_alpha = 1f;
				balpha = true;
			}
		}
		foreach(UIWidget widget in NoticeBarObj.GetComponentsInChildren<UIWidget>())
			widget.alpha = widget_alpha;
	}

	IEnumerator ClacStr(string tempStr)
	{
		char[] tempCharList = tempStr.ToCharArray();
		// removeIdx wraps to 0 once it passes the message length, which restarts the scroll.
		if(removeIdx > tempCharList.Length)
			removeIdx = 0;

		System.Collections.Generic.List<char> tempCharList_toShow = new System.Collections.Generic.List<char>();
		
		for(int i=0 ; i < tempCharList.Length ; i++)
		{
			if(i > removeIdx)
			{
				tempCharList_toShow.Add(tempCharList[i]);
			}
		}
		
		string firstStr = string.Empty;
		foreach(char tempchar in tempCharList_toShow)
		{
			firstStr += tempchar;
		}
		
		// The part of the message after removeIdx is followed by four full copies: for "ABCD" with
		// removeIdx 1 this gives "CD" and then "ABCD" four times.
		_showStr = firstStr + tempStr + tempStr + tempStr + tempStr;
		
		_label.text = _showStr;
		
		// wait 
		yield return new WaitForSeconds(DelayTime);
		removeIdx ++;
		bClac = true;
	} 

}
