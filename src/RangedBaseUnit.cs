/*
 * Mobile unit that uses the child transform named by fireNode as its fire point.
 */
using UnityEngine;

public class RangedBaseUnit : MobileUnit
{		
	public string fireNode 			= string.Empty;
	public Vector3 firePos 			= new Vector3(0f,0f,0f);
	
	public override void InitUnit()
	{
		base.InitUnit();
		InitFireNode();
	}
	
	public override void InitFireNode()
	{
		allChildren = this.GetComponentsInChildren<Transform>();
		fireTransform = this.transform;
		// The first matching child wins; with no match, the unit's own transform remains.
		for(int i=0; i<allChildren.Length; ++i)
		{
			if(allChildren[i].name == this.fireNode)
			{
				fireTransform = allChildren[i];
				break;
			}
		}
	}

}
