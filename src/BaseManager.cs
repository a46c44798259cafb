/*
 * Defers Rebuild to LateUpdate: OnOpen marks a rebuild as pending, and the rebuild runs only after
 * Start has run.
 */
using UnityEngine;

public class BaseManager : MonoBehaviour
{
	public bool	bRebuild = false;
	
	private bool	initStarted = false;		//fixed-ui 렉걸리면 안보이는 버그
	
	public virtual void Awake() 
	{
	}
	public virtual void Start() 
	{
		initStarted = true;
	}
	public virtual void OnOpen()
	{
		bRebuild = true;
	}
	public virtual void LateUpdate()
	{
		//fixed-ui 렉걸리면 안보이는 버그
		if( bRebuild && initStarted )
		{
			// The flag is cleared before Rebuild runs, so if Rebuild calls OnOpen, one more
			// rebuild is queued for the next frame instead of being lost.
			bRebuild = false;
			Rebuild();
		}
	}
	public virtual void Rebuild()
	{
		return;
	}
	public virtual void OnClose()
	{
		return;
	}
}
