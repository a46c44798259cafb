/*
 * Holds per-tile search state (open and closed flags, parent link, cost and total, tile
 * coordinates, move direction) plus a record for one movement step.
 */
using UnityEngine;

public class ClNode
{
	public bool onOpen = false;
	public bool onClosed = false;
	public ClNode parent = null;
	
	public float cost = 0.0f;
	public float total = 0.0f;
	public int x = -1;		//타일의 x위치
	public int z = -1;		//타일의 z위치
    public TILE_MOVE_DIR move_dir = TILE_MOVE_DIR.TILE_MOVE_INIT;   //현재 노드의 이동방향
	
	public ClNode(int _x, int _z)
	{
		x = _x;		z = _z;
	}
}



public class ClPathNode
{
    public Vector3 moveStart;
    public Vector3 moveTarget;
    public TILE_MOVE_DIR moveDir;
    public float deltaTime;

    public ClPathNode()
    {

    }
}
