/*
 * Base class for one settings row: Set loads the value, Rebuild redraws it, OnClick changes it and
 * OnSave stores it.
 */
using UnityEngine;

public class SetupButton : MonoBehaviour
{
	public UILabel _title;
	public UILabel _val;
		
	public virtual void Set(){}
	public virtual void Rebuild(){}
	public virtual void OnClick() {}
	public virtual void OnSave() {}

}
