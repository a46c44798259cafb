/*
 * Terrain patch component holding its grid index, world start coordinates, fog update time and
 * runtime mesh buffers; at Start it finds the BattleMain on the object tagged BattleManager.
 */
using UnityEngine;

public class ClTerrainPatch : MonoBehaviour
{
	public int indexX;
	public int indexZ;
	public float startX;
	public float startZ;
	
	public float fogUpdateTime;
	
	[System.NonSerialized]
	public BattleMain game;
	
    [System.NonSerialized]
    public Mesh myMesh;
    [System.NonSerialized]
    public Vector3[] verts;
	[System.NonSerialized]
	public Color[] colors;	
	
	void Start()
	{
		game = GameObject.FindWithTag("BattleManager").GetComponent<BattleMain>();
	}
}
