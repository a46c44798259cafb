/*
 * Base for the rank panels: opening clears bRebuild and shows Wait_Obj until the subclasses have
 * their rank data.
 */
using UnityEngine;
using System.Collections.Generic;

public class RankChangeUIManager : BaseManager {
	
	public GameObject Wait_Obj;

	public override void OnOpen ()
	{
		base.OnOpen ();
		bRebuild = false;
		Wait();
	}
	
	public virtual void Wait()
	{
		Wait_Obj.SetActiveRecursively(true);
	}


	public virtual void CallBack_DataList(List<RankData> _UpListData , List<RankData> _DownListData)
	{
	}
	
}
