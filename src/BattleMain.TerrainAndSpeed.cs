/*
 * Handles the small-tile movement grid for the battle: editor views of its path flags, terrain
 * height sampling, saving and loading the flags, blocking and straight-move queries, time-sliced
 * path searches, and pause and speed changes for pooled objects. The shared state is
 * smallTileInfo, indexed [z, x], whose pathType flags drive the block-view colours, every blocking
 * query and both saved files. Block views and grid lines are found again by their generated
 * GameObject names, so the create and destroy methods must build matching names. CreateTerrainGrid
 * fills the lines array that ShowGridLines later walks. The speed methods fan a single setting out
 * to every live unit, projectile and effect in the OBJFACTORY pools.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

public partial class BattleMain : MonoBehaviour
{
	/// <summary>
	/// Removes the block view of every patch in dicTerrainPatch through name lookup. Patches that
	/// have no view are skipped, because DestroyBlockView ignores a failed Find.
	/// </summary>
	public void DestroyBlockViewAll()
	{
		foreach (KeyValuePair<int, ClTerrainPatch> kv in dicTerrainPatch)
		{
			DestroyBlockView(kv.Value);
		}
	}

	/// <summary>
	/// Builds one flat-coloured overlay mesh per patch, with two triangles for each small tile,
	/// lifted just above the terrain and coloured by that tile's blocking flags.
	/// </summary>
	private void CreateBlockView(ClTerrainPatch tp)
	{
		// DestroyBlockView finds this object again by rebuilding the same string, so the two name
		// formats must stay identical.
		GameObject tpGO = new GameObject("BlockView(" + tp.indexZ+")(" + tp.indexX + ")"); // Name and parent
		tpGO.transform.parent = tp.transform;
		tpGO.transform.rotation = tp.transform.rotation;
		MeshFilter             mf = tpGO.AddComponent<MeshFilter>();
		MeshRenderer mr = tpGO.AddComponent<MeshRenderer>();
		Mesh m = mf.mesh;
		m.Clear();										// remove any pre-exisiting mesh data

		// The patch's side length in small tiles. For example, patchSize 2 and smallDividePer 4
		// give an 8 x 8 block of 64 tiles, which needs 384 vertices.
		int nW = patchSize * smallDividePer;
		int nH = patchSize * smallDividePer;


		// Each tile gets its own six vertices and none are shared with its neighbours, so each
		// tile's colour stays flat instead of blending across edges. All four arrays therefore
		// have the same length.
		Vector3[] newVertices = new Vector3[nW * nH * 6]; // row(indexZ) --> col(indexX)
		Vector2[] newUV = new Vector2[nW * nH * 6]; // 텍스춰
		Color[] newColors = new Color[nW * nH * 6];	// Path Map
		int[] newTriangles = new int[nW * nH * 6]; // memory allocation

		Vector3[] startPoint = new Vector3[4];
		int index = 0;
		for (int indexZ = 0; indexZ < nH; ++indexZ)
		{
			for(int indexX = 0; indexX < nW; ++indexX)
			{
				// Converts the patch-local tile position into global indices for smallTileInfo by
				// adding the patch index times smallDividePer.
				int nrmX = indexX + tp.indexX * smallDividePer;
				int nrmZ = indexZ + tp.indexZ * smallDividePer;
				
				// Corner order: 0 = (x, z), 1 = (x+1, z), 2 = (x, z+1), 3 = (x+1, z+1), with world
				// coordinates offset from the patch's start position.
				startPoint[0] = new Vector3((tp.startX + indexX*smallTileSize), 0, (tp.startZ + indexZ * smallTileSize));
				startPoint[1] = new Vector3((tp.startX + (indexX+1) * smallTileSize), 0, (tp.startZ + indexZ * smallTileSize));
				startPoint[2] = new Vector3((tp.startX + indexX * smallTileSize), 0, (tp.startZ + (indexZ + 1) * smallTileSize));
				startPoint[3] = new Vector3((tp.startX + (indexX + 1) * smallTileSize), 0, (tp.startZ + (indexZ + 1) * smallTileSize));			
						
				for(int j= 0; j < 4; j++)
				{
					// The 0.1 lift keeps the overlay above the terrain surface, which stops the
					// two surfaces from fighting for the same depth.
					startPoint[j].y = GetTerrainHeight(startPoint[j].x, startPoint[j].z) + 0.1f;
				}

				// Triangles 0-2-3 and 0-3-1 split the quad along its 0-3 diagonal. Their vertex
				// order sets the winding and therefore which side faces up.
				newVertices[index]   = startPoint[0];
				newVertices[index+1] = startPoint[2];
				newVertices[index+2] = startPoint[3];
				newVertices[index+3] = startPoint[0];
				newVertices[index+4] = startPoint[3];
				newVertices[index+5] = startPoint[1];

				for(int k = 0; k < 6; ++k)
				{
					// One flag set colours all six vertices. When several flags are set, the first
					// match wins in this order: object (red), structure (yellow), unit (magenta),
					// door (grey), otherwise black.
					EPathType pt = smallTileInfo[nrmZ, nrmX].pathType;

					
										
					if(IsObjectBlockType(pt))
					{
						newColors[index + k] = Color.red;
					}
					else if(IsStructureBlockType(pt))
					{
						newColors[index + k] = Color.yellow;
					}
					else if(IsUnitBlockType(pt))
					{
						newColors[index + k] = Color.magenta;
					}
					else if(IsDoorBlockType(pt))
					{						
						newColors[index + k] = Color.grey;
					}
					else
					{
						newColors[index + k] = Color.black;
					}					
				}

				for(int j = 0; j < 6; j++)
				{
					// UVs are simply the world X and Z, so any texture tiles once per world unit.
					newUV[index+j] = new Vector2(newVertices[index + j].x, newVertices[index + j].z); // 넘길 필요는 없다..
				}

				// The index buffer is the identity mapping, because every vertex already sits in
				// draw order.
				newTriangles[index] = index;
				newTriangles[index+1] = index+1;
				newTriangles[index+2] = index+2;
				newTriangles[index+3] = index+3;
				newTriangles[index+4] = index+4;
				newTriangles[index+5] = index+5;

				index += 6;
			}
		}

		// Vertices are assigned before triangles, so the triangle indices never point past the
		// vertex array. Normals and bounds are recomputed from the new data.
		m.vertices = newVertices;
		m.triangles = newTriangles;
		m.colors = newColors;
		m.uv = newUV;
		m.RecalculateNormals();
		m.RecalculateBounds();

		mr.castShadows = false;
		mr.receiveShadows = false;
		mr.material = editorBlockMaterial;
	}

	/// <summary>
	/// Each of these four helpers tests whether any bit of one blocking flag is set. They drive the
	/// block-view colours, and IsObjectBlockType also drives the text export.
	/// </summary>
	bool IsObjectBlockType(EPathType pathType)
	{
		if((pathType & EPathType.PT_BLOCK_OBJ) > 0)
		{
			return true;
		}
		return false;
	}
	bool IsStructureBlockType(EPathType pathType)
	{
		if((pathType & EPathType.PT_BLOCK_STRUCTURE) > 0)
		{
			return true;
		}
		return false;
	}
	bool IsUnitBlockType(EPathType pathType)
	{
		if((pathType & EPathType.PT_BLOCK_UNIT) > 0)
		{
			return true;
		}
		return false;
	}
	bool IsDoorBlockType(EPathType pathType)
	{
		if((pathType & EPathType.PT_BLOCK_DOOR) > 0)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Finds the patch's view by the name CreateBlockView gave it and destroys it. Nothing happens
	/// when no such object is found.
	/// </summary>
	private void DestroyBlockView(ClTerrainPatch tp)
	{
		// editor 상에서는 필요
		GameObject viewBlock = GameObject.Find("BlockView(" + tp.indexZ+")(" + tp.indexX + ")");
		if(viewBlock && viewBlock as GameObject)
		{
			GameObject.Destroy(viewBlock);
		}
	}
	// update BlockView
	public void UpdateBlockView(float x, float z)
	{
		// Rebuilds the block view of the patch that contains world point (x, z), so the view
		// reflects flags changed since it was built.
		int PatchID = GetPatchID(x, z);
		ClTerrainPatch tp;
		dicTerrainPatch.TryGetValue(PatchID, out tp);
		// A point outside every patch, or a patch id missing from dicTerrainPatch, leaves tp
		// unset, and the method does nothing.
		if(!tp)
		{
			return;
		}
		DestroyBlockView(tp);
		CreateBlockView(tp);
	}

	/// <summary>
	/// Scans every GameObject the scene search returns and disables all MeshRenderers under objects
	/// on the GL_PROP_BRICK layer, including the object itself. UnhideObjectAll is the exact
	/// inverse.
	/// </summary>
	private void HideObjectAll()
	{
		GameObject[] arrGameObject = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		
		foreach (GameObject gObj in arrGameObject)
		{
			if(gObj.layer != (int)EGameLayer.GL_PROP_BRICK)
			{
				continue;
			}
		
			// Constructible GamObj 의 Root Node.
			MeshRenderer[] mr = ((GameObject)(gObj)).GetComponentsInChildren<MeshRenderer>();
			foreach (MeshRenderer childMr in mr)
			{
				childMr.enabled = false;
			}
		}
	}
	/// <summary>
	/// Re-enables the renderers that HideObjectAll turned off, using the same layer filter.
	/// </summary>
	private void UnhideObjectAll()
	{
		GameObject[] arrGameObject = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		
		foreach (GameObject gObj in arrGameObject)
		{
			if(gObj.layer != (int)EGameLayer.GL_PROP_BRICK)
			{
				continue;
			}
		
			// Constructible GamObj 의 Root Node.
			MeshRenderer[] mr = ((GameObject)(gObj)).GetComponentsInChildren<MeshRenderer>();
			foreach (MeshRenderer childMr in mr)
			{
				childMr.enabled = true;
			}
		}
	}

	/// <summary>
	/// Destroys the grid lines CreateTerrainGrid made and clears editorLineAdded so the grid can be
	/// rebuilt. Names are looked up for all three sub-line slots, whether or not they were created,
	/// and failed lookups are skipped.
	/// </summary>
	private void DestroyTerrainGrid()
	{
		if(editorLineAdded == true)
		{
			int nW = tileWidthNum;
			int nH = tileHeightNum;
			
			int nIndex = 0;
			for (int y = 0; y < nH; ++y)
			{
				// Names follow CreateTerrainGrid's pattern "editorLineX(sub)" plus the row
				// counter. The suffixes tried here run from 0 to tileHeightNum - 1, and for the Z
				// lines from 0 to tileWidthNum - 1.
				GameObject go = GameObject.Find("editorLineX(0)" + nIndex);
				if(go as GameObject)
				{
					GameObject.Destroy(go);
				}
				go = GameObject.Find("editorLineX(1)" + nIndex);
				if(go as GameObject)
				{
					GameObject.Destroy(go);
				}
				go = GameObject.Find("editorLineX(2)" + nIndex);
				if(go as GameObject)
				{
					GameObject.Destroy(go);
				}
				nIndex++;
			}
			nIndex = 0;
			for (int x = 0; x < nW; ++x)
			{
				GameObject go = GameObject.Find("editorLineZ(0)" + nIndex);
				if(go as GameObject)
				{
					GameObject.Destroy(go);
				}
				go = GameObject.Find("editorLineZ(1)" + nIndex);
				if(go as GameObject)
				{
					GameObject.Destroy(go);
				}
				go = GameObject.Find("editorLineZ(2)" + nIndex);
				if(go as GameObject)
				{
					GameObject.Destroy(go);
				}
				nIndex++;
			}
			// Clearing the flag is what lets the next CreateTerrainGrid call build lines again.
			editorLineAdded = false;
		}
	}

	// 지형 높이를 구한다. 
	public float GetTerrainHeight(float x, float z) 
	{
		// Casts a ray straight down from 1000 units above (x, z), with unlimited length, against
		// only the GL_STATIC_OBJ_BLOCK layer, and returns the Y of the hit point. Surfaces above
		// that starting height cannot be hit.
		Vector3 point = new Vector3(x, 0, z);
		Ray ray = new Ray(point + Vector3.up*1000, Vector3.down);
		RaycastHit hitInfo;
        int layerMask;
		
        layerMask = (1 << (int)EGameLayer.GL_STATIC_OBJ_BLOCK );
		 
		bool bhit = Physics.Raycast(ray, out hitInfo, Mathf.Infinity, layerMask);

		return hitInfo.point.y;
	}

	public float GetTerrainHeightObj(float x, float z) 
	{
		// Same downward raycast as GetTerrainHeight, but the mask also includes layer 19, so
		// surfaces on that layer can also supply the height.
		Vector3 point = new Vector3(x, 0, z);
		Ray ray = new Ray(point + Vector3.up*1000, Vector3.down);
		RaycastHit hitInfo;
        int layerMask;
		
        layerMask = (1 << (int)EGameLayer.GL_STATIC_OBJ_BLOCK );
		// Adding the bit equals OR-ing it only while GL_STATIC_OBJ_BLOCK is a different layer from
		// 19.
		layerMask += (1 << 19 );
		 
		bool bhit = Physics.Raycast(ray, out hitInfo, Mathf.Infinity, layerMask);

		return hitInfo.point.y;
	}

	public void OnClickTerrainPosition(Vector3 pos)
	{

	}

	// 갈수 없는 지공간에 있는지 체크한다.
	public bool IsBlockedAreaByObject(Vector3 checkPos)
	{
		// Truncates the world position to a tile index; for example, x 3.7 with smallTileSize 0.5
		// gives column 7. Only the object flag is tested. There is no bounds check, so the
		// position must lie inside the grid.
		int indexX = (int)(checkPos.x / smallTileSize);
		int indexZ = (int)(checkPos.z / smallTileSize);
		int bObj = (int)(smallTileInfo[indexZ,indexX].pathType) & (int)EPathType.PT_BLOCK_OBJ;
		if(bObj > 0)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Builds editor grid lines once until DestroyTerrainGrid runs. For each row it makes a
	/// LineRenderer running along X, and for each column one running along Z, with every vertex set
	/// at terrain height plus 0.01.
	/// </summary>
	private void CreateTerrainGrid()
	{
		if(editorLineAdded == false)
		{
			editorLineAdded = true;
			
			int nW = smallTileWidthNum;
			int nH = smallTileHeightNum;
			
			float height = 0.01f;
			float[] arrWidth = new float[3]{0.1f, 0.05f, 0.05f};
			float[] arrHeight = new float[3]{0.01f, 0.005f, 0.005f};			
			
						
			int nIndex = 0;
			// With editorSmallLineDraw set, each row and column gets three lines (sub-indices 0 to
			// 2) instead of one.
			int countLine = 1;
			if(editorSmallLineDraw)
				countLine = 3;			
			
			
			for (int y = 0; y < nH; ++y)
			{
				for (int subIndex = 0; subIndex < countLine; ++subIndex)
				{					
					// Names must match the pattern DestroyTerrainGrid searches for.
					GameObject newGO = new GameObject("editorLineX(" + subIndex + ")" + nIndex);
					newGO.transform.parent = myTransform;
					newGO.transform.rotation = myTransform.rotation;

					linesOne = newGO.AddComponent<LineRenderer>();
					linesOne.material = editorLineMaterial;
					linesOne.useWorldSpace = true;
					linesOne.SetVertexCount(nW);
					linesOne.castShadows = false;
					linesOne.receiveShadows = false;
					// Line width comes from arrHeight: 0.01 for the main line and 0.005 for each
					// extra line.
					linesOne.SetWidth(arrHeight[subIndex], arrHeight[subIndex]);

					for (int x = 0; x < nW; ++x)
					{
						// Each extra line is offset by smallTileSize times subIndex along Z; the Z
						// lines below use the same offset along X.
						Vector3 pos = new Vector3(x * smallTileSize, 0, y * smallTileSize + smallTileSize* subIndex);
						
						pos.y = GetTerrainHeight(pos.x, pos.z) + height;
						
						linesOne.SetPosition(x, pos);
					}
				}
				nIndex++;
			}
					
			nIndex = 0;
			for (int x = 0; x < nW; ++x)
			{
				for (int subIndex = 0; subIndex < countLine; ++subIndex)
				{					
					GameObject newGO = new GameObject("editorLineZ(" + subIndex + ")" + nIndex);
					newGO.transform.parent = myTransform;
					newGO.transform.rotation = myTransform.rotation;

					linesTwo = newGO.AddComponent<LineRenderer>();
					linesTwo.material = editorLineMaterial;
					linesTwo.useWorldSpace = true;
					linesTwo.SetVertexCount(nH);
					linesTwo.castShadows = false;
					linesTwo.receiveShadows = false;
					linesTwo.SetWidth(arrHeight[subIndex], arrHeight[subIndex]);

					for (int y = 0; y < nH; ++y)
					{					
						Vector3 pos = new Vector3(x * smallTileSize + smallTileSize * subIndex, 0, y * smallTileSize);
						
						pos.y = GetTerrainHeight(pos.x, pos.z) + height;						
						linesTwo.SetPosition(y, pos);
					}
				}
				nIndex++;
			}
		}
		// Runs even when the grid already exists, so lines always reflects the LineRenderers
		// currently under this object.
		lines = gameObject.GetComponentsInChildren<LineRenderer>();
	}

	
	/// <summary>
	/// Writes the grid to two files under Application.dataPath/scene file/RawData, named after the
	/// loaded level, and creates the folder if it is missing.
	/// </summary>
	private void SaveTileInfo()
	{
		string levelName = Application.loadedLevelName;
		string dataPath = Application.dataPath;
		
		if(!Directory.Exists(dataPath +"/scene file/RawData"))
		{
			Directory.CreateDirectory(dataPath +"/scene file/RawData");
		}

		// Binary layout: a double header (0.1), the width and height as Int32, then width x height
		// Int32 flag values. Rows run over Z in the outer loop and X in the inner loop, which
		// matches LoadTileInfo's read order.
		BinaryWriter bw = new BinaryWriter(new FileStream(dataPath +"/scene file/RawData/"+levelName+ ".TileInfo",FileMode.Create));
		double progVersion = 0.1;
		bw.Write(progVersion);
		bw.Write(smallTileWidthNum);
		bw.Write(smallTileHeightNum);
		
		for (int indexZ=0;indexZ<smallTileHeightNum;indexZ++)
		{
			for (int indexX = 0; indexX < smallTileWidthNum; indexX++)
			{
				// The structure and unit flags are cleared before writing, so only the remaining
				// flags are saved.
				EPathType pathtype = smallTileInfo[indexZ,indexX].pathType & (~EPathType.PT_BLOCK_STRUCTURE);
				pathtype = pathtype & (~EPathType.PT_BLOCK_UNIT);
				bw.Write((int)pathtype);
			}
		}
		bw.Close();
		
		
		// The text file is a nested brace list of 1 (object-blocked) and 0 per tile. For example,
		// a 2 x 3 grid gives "{{0,1,0}," then a newline, then "{0,0,0}};".
		TextWriter twr = new StreamWriter(new FileStream(dataPath +"/scene file/RawData/"+levelName+ ".txt",FileMode.Create));
		twr.Write("{");
		for (int indexZ= 0; indexZ < smallTileHeightNum; indexZ++)
		{
			twr.Write("{");
			for (int indexX = 0; indexX < smallTileWidthNum; indexX++)
			{
				if(IsObjectBlockType(smallTileInfo[indexZ,indexX].pathType))
				{
					twr.Write("1");
				}
				else
				{
					twr.Write("0");
				}
				if(indexX < smallTileWidthNum - 1)
				{
					twr.Write(",");
				}
			}
			// Every row except the last ends with "}," and a newline. The last row closes both the
			// row and the outer list with "}};".
			if(indexZ < smallTileHeightNum - 1)
			{
				twr.Write("},");
				twr.Write(twr.NewLine);
			}
			else
			{
				twr.Write("}};");
			}
		}
		twr.Close();
	}
	
	
	/// <summary>
	/// Reads the binary file SaveTileInfo writes back into smallTileInfo. If the file is missing,
	/// it returns and leaves the grid unchanged.
	/// </summary>
	private void LoadTileInfo()
	{
		string levelName = Application.loadedLevelName;
		string dataPath = Application.dataPath;
		
		string tileInfoFile =  dataPath +"/scene file/RawData/"+levelName+ ".TileInfo";
	    if(!File.Exists(tileInfoFile)){
			return;
		}
		
		BinaryReader reader = new BinaryReader(new FileStream(tileInfoFile,FileMode.Open));
		
		// The version value is read only to move past the header.
		double progVersion = reader.ReadDouble();
		
		int fileWidthNum = reader.ReadInt32();
		int fileHeightNum = reader.ReadInt32();
		
		// The file's own dimensions bound the loop, so smallTileInfo must be at least that large
		// in both directions.
		for (int indexZ=0; indexZ<fileHeightNum; indexZ++)
		{
			for (int indexX = 0; indexX < fileWidthNum; indexX++)
			{
				int pathtype = reader.ReadInt32();
				smallTileInfo[indexZ,indexX].pathType = (EPathType)pathtype;
			}
		}

		reader.Close();
	}

	// show Grid lines
	public void ShowGridLines()
	{
		// Activates each LineRenderer cached by the last CreateTerrainGrid call, so that method
		// must have run first.
		foreach (LineRenderer line in lines)
		{
			line.gameObject.SetActiveRecursively(true);
		}
	}


	/// <summary>
	/// Runs queued path searches in round-robin order, one search cycle per unit per turn, for at
	/// most 999 cycles per call. The pre-decrement stops the loop when the counter reaches 0.
	/// </summary>
	public void UpdatePathSearches()
	{
		int searchChunkRemaining = 1000;
		int lastSearch = 0;
		while ((searchChunkRemaining -= 1) > 0 && listSearchRequestUnits.Count > 0)
		{
			MobileUnit searchUnit = listSearchRequestUnits[lastSearch];		
			SEARCH_PATH_RESULT spr = searchUnit.SearchPathCycleOnce();
			if (spr == SEARCH_PATH_RESULT.SPR_TARGET_FOUND)
			{
				searchUnit.controller.SendEvent(EEventType.EVT_PATH_READY, new PathEventArgs(searchUnit.GetCalcedPath(), searchUnit.moveEnd));
				// A unit with a finished search leaves the queue: a found path is sent to its
				// controller as EVT_PATH_READY first, and a failed search is simply dropped.
				listSearchRequestUnits.Remove(searchUnit);
			}
			else if (spr == SEARCH_PATH_RESULT.SPR_TARGET_NOT_FOUND)
			{
				listSearchRequestUnits.Remove(searchUnit);
			}
			// Wraps back to the first unit once the index passes the end of the queue, which may
			// have just shrunk.
			lastSearch++;
			if (lastSearch >= listSearchRequestUnits.Count)
			{
				lastSearch = 0;
			}
		}
	}

	/// <summary>
	/// Each unit is queued at most once; registering it again has no effect.
	/// </summary>
	public void RegisterPathSearch(MobileUnit pUnit)
	{
		if (!listSearchRequestUnits.Contains(pUnit))
		{
			listSearchRequestUnits.Add(pUnit);
		}
	}

	public void UnRegisterPathSearch(MobileUnit pUnit)
	{
		listSearchRequestUnits.Remove(pUnit);
	}

	public void ClearPathSearch()
	{
		listSearchRequestUnits.Clear();
	}

	/// <summary>
	/// Returns true when the unit is absent from the queue and false when it is queued.
	/// </summary>
	public bool IsRegisterPathSearch(MobileUnit pUnit)
	{
		int index = listSearchRequestUnits.IndexOf(pUnit);
		if (index == -1)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Treats any position outside the grid as blocked. Inside the grid, a tile is blocked when its
	/// structure, object or unit flag is set; the door flag is not checked here.
	/// </summary>
	public bool IsTileBlocked(int x, int z)
	{
		if (x < 0 || x >= this.smallTileWidthNum)
		{
			return true;
		}
		if (z < 0 || z >= this.smallTileHeightNum)
		{
			return true;
		}

		bool bUnit = ((int)smallTileInfo[z, x].pathType & (int)(EPathType.PT_BLOCK_STRUCTURE | EPathType.PT_BLOCK_OBJ | EPathType.PT_BLOCK_UNIT)) > 0;
		if (bUnit)
		{
			return true;
		}
		return false;
	}
	// UnitMoveLimitted 도 이곳으로 호출 된다.
	// 이동 차단 중요.
	public bool IsTileBlocked(int x, int z, BaseUnit u)
	{
		// Same as the two-argument overload, except that the tile occupied by u itself never
		// blocks u. That check comes before the flag test, so a unit's own unit flag cannot block
		// its own path.
		if (x < 0 || x >= this.smallTileWidthNum)
		{
			return true;
		}
		if (z < 0 || z >= this.smallTileHeightNum)
		{
			return true;
		}
		// 찾아낸 길현재 위치 표현에서 BaseUnit type 일 경우 이곳은 제외.
		if (smallTileInfo[z, x].standingUnit == u)
		{
			return false;
	    }
		bool bUnit = ((int)smallTileInfo[z, x].pathType & (int)(EPathType.PT_BLOCK_STRUCTURE | EPathType.PT_BLOCK_OBJ | EPathType.PT_BLOCK_UNIT)) > 0;
		if (bUnit)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// Always returns false, whatever the tile.
	/// </summary>
	public bool IsTileBlockedByStatic(int x, int z, BaseUnit u)
	{
		return false;
	}
	/// <summary>
	/// Tests only dynamic blockers: other units and doors. Out-of-range tiles count as blocked, and
	/// u's own tile does not.
	/// </summary>
	public bool IsTileBlockedByUnit(int x, int z, BaseUnit u)
	{
		if (x < 0 || x >= this.smallTileWidthNum)
		{
			return true;
		}
		if (z < 0 || z >= this.smallTileHeightNum)
		{
			return true;
		}
		// 찾아낸 길현재 위치 표현에서 BaseUnit type 일 경우 이곳은 제외.
		if (smallTileInfo[z, x].standingUnit == u)
		{
			return false;
	    }

		bool bUnit = ((int)smallTileInfo[z, x].pathType & (int)(EPathType.PT_BLOCK_UNIT)) > 0;
		if (bUnit)
		{
			// A flying u passes a unit-flagged tile when the unit standing there has
			// bCanBlockFlying false. This assumes the tile's standingUnit is set whenever its unit
			// flag is.
			if(!smallTileInfo[z, x].standingUnit.bCanBlockFlying && u.unitState == EUnitState.US_FLYING)
			{
				return false;
			}

			// As a side effect, the blocking unit is recorded on u before returning true.
			u.blockingUnit = smallTileInfo[z, x].standingUnit;
			return true;
		}
		
		// Doors block every unit here, flying or not.
		bool bDoor = ((int)smallTileInfo[z, x].pathType & (int)(EPathType.PT_BLOCK_DOOR)) > 0;
		if (bDoor)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Manhattan distance between two tiles. For example, (1, 2) to (4, 0) gives 3 + 2 = 5.
	/// </summary>
	public float GoalDistanceEstimate(int x1, int z1, int x2, int z2)
	{
		float nValX = (float)x1 - (float)x2;
		float nValY = (float)z1 - (float)z2;

		return Mathf.Abs(nValX) + Mathf.Abs(nValY);
	}

	/// <summary>
	/// Returns the tile's lower edge in world units, not its centre. This is the inverse of the
	/// truncation in IsBlockedAreaByObject.
	/// </summary>
	public float GetWorldNodeX(ClNode node)
	{
		return (float)node.x * smallTileSize;
	}

	public float GetWorldNodeZ(ClNode node)
	{
		return (float)node.z * smallTileSize;
	}

	// 시작 타일에서 끝 타일까지 직선 경로상에 막힌 타일이 있는지 검사한다.
	public bool IsMoveBlock(BaseUnit u, int iTileStartX, int iTileStartZ, int iTileEndX, int iTileEndZ)
	{
		// Walks the tiles between start and end with an integer line-stepping scheme and reports
		// whether u would hit a blocked tile. The start tile is included, and u's own tile is
		// passable.
		int deltaX;
		int deltaZ;
		int stepX;
		int stepZ;
		int curX = iTileStartX;
		int curZ = iTileStartZ;

		if (iTileStartX > iTileEndX)
		{
			deltaX = iTileStartX - iTileEndX;
			stepX = -1;
		}
		else
		{
			deltaX = iTileEndX - iTileStartX;
			stepX = 1;
		}

		if (iTileStartZ > iTileEndZ)
		{
			deltaZ = iTileStartZ - iTileEndZ;
			stepZ = -1;
		}
		else
		{
			deltaZ = iTileEndZ - iTileStartZ;
			stepZ = 1;
		}

		int accum = 0;
		// X-major walk. Tracing (0,0) to (4,2): accum goes 2, 4, 6, 4, 6. It checks (0,0), (1,0),
		// then (2,0) and (2,1), then (3,1), then (4,1) and (4,2).
		if (deltaX > deltaZ)
		{
			for (int step = 0; step <= deltaX; ++step)
			{
				accum += deltaZ;
				if (accum > deltaX)
				{
					// When Z advances, the tiles before and after the Z step are both checked, so
					// the line cannot slip diagonally between two blocked corners.
					if (IsTileBlocked(curX, curZ, u))
					{
						return true;
					}
					if (IsTileBlocked(curX, curZ + stepZ, u))
					{
						return true;
					}
					accum -= deltaX;
					curZ += stepZ;
				}
				else if (IsTileBlocked(curX, curZ, u))
				{
					return true;
				}
				curX += stepX;
			}
		}
		else if (deltaZ > deltaX)
		{
			// Z-major walk, the mirror of the branch above. On an X step it checks (curX+stepX,
			// curZ) and then (curX, curZ) before moving in X.
			for (int step = 0; step <= deltaZ; ++step)
			{
				accum += deltaX;
				if (accum > deltaZ)
				{
					if (IsTileBlocked(curX + stepX, curZ, u))
					{
						return true;
					}
					if (IsTileBlocked(curX, curZ, u))
					{
						return true;
					}
					accum -= deltaZ;
					curX += stepX;
				}
				else if (IsTileBlocked(curX, curZ, u))
				{
					return true;
				}
				curZ += stepZ;
			}
		}
		else
		{
			// With equal deltas, the walk is an exact diagonal, including the zero-length case
			// where start equals end. Only tiles on the diagonal are checked, not the corner tiles
			// beside it.
			for (int step = 0; step <= deltaX; ++step)
			{
				if (IsTileBlocked(curX, curZ, u))
				{
					return true;
				}
				curX += stepX;
				curZ += stepZ;
			}
		}
		return false;
	}

	/// <summary>
	/// Pauses combat: it saves the current speed to PrevCombatSpeed, sets CombatSpeed to 0, and
	/// forwards the pause to every live unit, projectile and effect, disabling their particle
	/// emitters.
	/// </summary>
	public void OnPause()
	{
		// Runs only from BS_COMBAT and only when not already paused, so PrevCombatSpeed cannot be
		// overwritten with 0 by a second call.
		if(!bPause && BATTLESTATE == EBattleState.BS_COMBAT)
		{
			BATTLESTATE = EBattleState.BS_PAUSE;
			PrevCombatSpeed = CombatSpeed;
			CombatSpeed = 0.0f;
			// 단계 별로 Time 의존한 것들 느리게 만들자. -_-;
			bPause = true;
			bResume = false;

			// 유닛은 죽지 않고 있는 모든 유닛 찾아서 처리해야지.
			foreach(FactoryObject fo in OBJFACTORY.UnitPool)
			{
				// Each live object in the unit pool is assumed to carry a BaseUnit;
				// projectile-pool objects are likewise assumed to carry a ProjectileBase.
				if(fo != null && fo.obj != null)
				{	
					BaseUnit u = (BaseUnit)fo.obj.GetComponent<BaseUnit>();
					u.OnPause();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = false;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnPause();
					}
				}
			}
			
			// 모든 Projectile 들에 대해서 
			foreach(FactoryObject fo in OBJFACTORY.ProjPool)
			{
				if(fo != null && fo.obj != null)
				{	
					ProjectileBase proj = (ProjectileBase)fo.obj.GetComponent<ProjectileBase>();
					proj.OnPause();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = false;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnPause();
					}
				}
			}
			
			// 모든 Effect 들에 대해서
			foreach(FactoryObject fo in OBJFACTORY.EffectPool)
			{
				// For effects, only the root object's DestroyThisTimed is paused, and objects
				// without one are skipped. The unit and projectile loops pause every
				// DestroyThisTimed in the object's children.
				if(fo != null && fo.obj != null)
				{
					DestroyThisTimed dTime = (DestroyThisTimed)fo.obj.GetComponent<DestroyThisTimed>();
					if(dTime != null)
					{
						dTime.OnPause();
					}
				
				
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Sets half speed (0.5) and makes bHalfFast the only true speed flag. Calling it again at the
	/// same speed does nothing. It re-enables particle emitters and leaves bPause and BATTLESTATE
	/// untouched.
	/// </summary>
	public void OnHalfFast()
	{
		if(!bHalfFast)
		{
			CombatSpeed = 0.5f;
			bHalfFast = true;
			bQuarterFast = false;
			bDoubleFast = false;
			bOriginFast = false;
			
			// 유닛은 죽지 않고 있는 모든 유닛 찾아서 처리해야지.
			foreach(FactoryObject fo in OBJFACTORY.UnitPool)
			{
				if(fo != null && fo.obj != null)
				{	
					BaseUnit u = (BaseUnit)fo.obj.GetComponent<BaseUnit>();
					u.OnHalfFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnHalfFast();
					}
				}
			}
			
			// 모든 Projectile 들에 대해서 
			foreach(FactoryObject fo in OBJFACTORY.ProjPool)
			{
				if(fo != null && fo.obj != null)
				{	
					ProjectileBase proj = (ProjectileBase)fo.obj.GetComponent<ProjectileBase>();
					proj.OnHalfFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnHalfFast();
					}
				}
			}
			
			// 모든 Effect 들에 대해서
			foreach(FactoryObject fo in OBJFACTORY.EffectPool)
			{
				if(fo != null && fo.obj != null)
				{
					DestroyThisTimed dTime = (DestroyThisTimed)fo.obj.GetComponent<DestroyThisTimed>();
					if(dTime != null)
					{
						dTime.OnHalfFast();
					}
				
				
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
				}
			}		
		}
	}
	
	/// <summary>
	/// Quarter speed (0.25), with the same fan-out as OnHalfFast. This is the only speed method
	/// that logs effects lacking a DestroyThisTimed.
	/// </summary>
	public void OnQuarterFast()
	{
		if(!bQuarterFast)
		{
			CombatSpeed = 0.25f;
			bHalfFast = false;
			bQuarterFast = true;
			bDoubleFast = false;
			bOriginFast = false;
			
			// 유닛은 죽지 않고 있는 모든 유닛 찾아서 처리해야지.
			foreach(FactoryObject fo in OBJFACTORY.UnitPool)
			{
				if(fo != null && fo.obj != null)
				{	
					BaseUnit u = (BaseUnit)fo.obj.GetComponent<BaseUnit>();
					u.OnQuarterFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnQuarterFast();
					}
				}
			}
			
			// 모든 Projectile 들에 대해서 
			foreach(FactoryObject fo in OBJFACTORY.ProjPool)
			{
				if(fo != null && fo.obj != null)
				{	
					ProjectileBase proj = (ProjectileBase)fo.obj.GetComponent<ProjectileBase>();
					proj.OnQuarterFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnQuarterFast();
					}
				}
			}
			
			// 모든 Effect 들에 대해서
			foreach(FactoryObject fo in OBJFACTORY.EffectPool)
			{
				if(fo != null && fo.obj != null)
				{
					DestroyThisTimed dTime = (DestroyThisTimed)fo.obj.GetComponent<DestroyThisTimed>();
					if(dTime != null)
					{
						dTime.OnQuarterFast();
					}
					else{
						Debug.Log(fo.obj.name + " not have DestroyThisTimed script");
					}
				
				
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
				}
			}		
		}
	}
	
	/// <summary>
	/// Normal speed (1.0), with the same pattern as OnHalfFast: bOriginFast becomes the only true
	/// flag, and emitters are re-enabled.
	/// </summary>
	public void OnOriginFast()
	{
		if(!bOriginFast)
		{
			CombatSpeed = 1.0f;
			bHalfFast = false;
			bQuarterFast = false;
			bDoubleFast = false;
			bOriginFast = true;
			
			// 유닛은 죽지 않고 있는 모든 유닛 찾아서 처리해야지.
			foreach(FactoryObject fo in OBJFACTORY.UnitPool)
			{
				if(fo != null && fo.obj != null)
				{	
					BaseUnit u = (BaseUnit)fo.obj.GetComponent<BaseUnit>();
					u.OnOriginFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnOriginFast();
					}
				}
			}
			
			// 모든 Projectile 들에 대해서 
			foreach(FactoryObject fo in OBJFACTORY.ProjPool)
			{
				if(fo != null && fo.obj != null)
				{	
					ProjectileBase proj = (ProjectileBase)fo.obj.GetComponent<ProjectileBase>();
					proj.OnOriginFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnOriginFast();
					}
				}
			}
			
			// 모든 Effect 들에 대해서
			foreach(FactoryObject fo in OBJFACTORY.EffectPool)
			{
				if(fo != null && fo.obj != null)
				{
					DestroyThisTimed dTime = (DestroyThisTimed)fo.obj.GetComponent<DestroyThisTimed>();
					if(dTime != null)
					{
						dTime.OnOriginFast();
					}
				
				
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
				}
			}		
		}
	}
	
	/// <summary>
	/// Double speed (2.0), with the same pattern as OnHalfFast: bDoubleFast becomes the only true
	/// flag.
	/// </summary>
	public void OnDoubleFast()
	{
		if(!bDoubleFast)
		{
			CombatSpeed = 2.0f;
			bHalfFast = false;
			bQuarterFast = false;
			bDoubleFast = true;
			bOriginFast = false;
			
			// 유닛은 죽지 않고 있는 모든 유닛 찾아서 처리해야지.
			foreach(FactoryObject fo in OBJFACTORY.UnitPool)
			{
				if(fo != null && fo.obj != null)
				{	
					BaseUnit u = (BaseUnit)fo.obj.GetComponent<BaseUnit>();
					u.OnDoubleFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnDoubleFast();
					}
				}
			}
			
			// 모든 Projectile 들에 대해서 
			foreach(FactoryObject fo in OBJFACTORY.ProjPool)
			{
				if(fo != null && fo.obj != null)
				{	
					ProjectileBase proj = (ProjectileBase)fo.obj.GetComponent<ProjectileBase>();
					proj.OnDoubleFast();
					
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
					
					// 각종 발사체, 타격체에 대한 파괴 시간 설정.
					DestroyThisTimed[] destroyTimes = fo.obj.GetComponentsInChildren<DestroyThisTimed>();
					foreach(DestroyThisTimed dTime in destroyTimes)
					{
						dTime.OnDoubleFast();
					}
				}
			}
			
			// 모든 Effect 들에 대해서
			foreach(FactoryObject fo in OBJFACTORY.EffectPool)
			{
				if(fo != null && fo.obj != null)
				{
					DestroyThisTimed dTime = (DestroyThisTimed)fo.obj.GetComponent<DestroyThisTimed>();
					if(dTime != null)
					{
						dTime.OnDoubleFast();
					}
				
				
					// Particle Emitter 처리
					ParticleEmitter[] particles = fo.obj.GetComponentsInChildren<ParticleEmitter>();
					foreach(ParticleEmitter particle in particles)
					{
						particle.enabled = true;
					}
				}
			}		
		}
	}
}
