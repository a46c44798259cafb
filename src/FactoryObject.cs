/*
 * Record pairing a GameObject with its object type, type ID and in-use flag.
 */
using UnityEngine;

//Factory Object
public class FactoryObject
{
	public GameObject	obj;
	public EObjType		objType;
	public int			typeID;
	public bool			bInUse;
}
