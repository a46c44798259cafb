/*
 * Bridges to an Android Java clipboard class. CallCopy and CallPaste create the Java object on
 * first use and call into it. PasteDONE passes pasted text to PlayerData's
 * PasteClipboard_Load_Pass when it is set.
 */
using UnityEngine;

public class ClipBoardTool : MonoBehaviour {

	private AndroidJavaObject clipboard; 

	static ClipBoardTool Instance = null;
	/// <summary>
	/// Later instances are not destroyed, but instance keeps returning the first one.
	/// </summary>
	void Awake()
	{
		if(Instance == null) 
		{
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}
	}
	
	public static ClipBoardTool instance {
		get {return Instance;}
	}
	
	
	public void CallCopy(string _targettext)
	{
		if(clipboard == null) clipboard= new AndroidJavaObject("com.tool.clipboard.ClipBoardTool");
		clipboard.Call("CallCopy",_targettext); 
	}
	
	
	public void CopyDONE (string msg)
	{
			Debug.Log("CopyDONE "+msg);
	}
	
	public void PasteDONE (string msg )
	{
		if( PlayerData.instance.PasteClipboard_Load_Pass != null)
		{
			PlayerData.instance.PasteClipboard_Load_Pass(msg);
		}
		
		Debug.Log("PasteDONE "+msg);
	}
	
	public void CallPaste()
	{
		if(clipboard == null) clipboard= new AndroidJavaObject("com.tool.clipboard.ClipBoardTool");
		clipboard.Call("CallPaste"); 
	}
	
	
	
}
