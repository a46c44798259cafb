/*
 * Base friend slot holding its page and friend; subclasses fill Set and Rebuild.
 */
using UnityEngine;

public class FriendManagementSlot : MonoBehaviour {
	
	public FriendManagement FriendManPage;
	public FriendData friendData;
	
	public virtual void Set( FriendData _friendData )
	{
	}
	public virtual void Rebuild()
	{
	}


}
