/*
 * Builds a display-only copy of a unit's model under this object. SetUnitData destroys any earlier
 * copy, loads the prefab from the resource path for the unit ID, and switches off its colliders,
 * MobileUnit and AudioSource. It then puts the copy on layer 25, scales it by subtracting a
 * per-type offset from Obj_Scale, sets an outline and plays idle. Update keeps turning the copy
 * toward LookAtPos each frame, and Close destroys it.
 */
using UnityEngine;

public class LoadingUnitObj : MonoBehaviour
{
	public CharactorUI _SetUnit_Data = null;
	
	/// <summary>
	/// The model currently shown; each SetUnitData call replaces it.
	/// </summary>
	private GameObject m_kUnitObj = null;
    /// <summary>
    /// Base scale; each unit type subtracts its own offset from every axis.
    /// </summary>
    public Vector3 Obj_Scale = Vector3.zero;

    /// <summary>
    /// Euler rotation target applied to the model every frame in Update.
    /// </summary>
    public Vector3 LookAtPos = Vector3.zero;

	public void Start ()
	{

    }
	
    public void SetUnitData(CharactorUI _data)
    {
        // 기존에 만든 유닛 지우기.
        if (m_kUnitObj != null)
        {
            // The old model goes first, so at most one copy exists under this object.
            Object.Destroy(m_kUnitObj);
        }

        _SetUnit_Data = _data;

        string _path = CharactorUI.Get_UnitObj_Path(_SetUnit_Data.unitID);
        // With no path for this unit ID nothing is shown, since the old model is already gone.
        if (string.IsNullOrEmpty(_path) == true)
        {
            return;
        }
        m_kUnitObj = NGUITools.AddChild(this.gameObject, (Resources.Load(_path) as GameObject));

        if (m_kUnitObj == null)
        {
            return;
        }

        // Colliders, movement and audio are switched off so the copy only displays.
        Collider []_cols = m_kUnitObj.GetComponentsInChildren<Collider>();
        foreach (Collider _col in _cols)
        {
            _col.enabled = false;
        }

        MobileUnit _unit = m_kUnitObj.GetComponent<MobileUnit>();
        if (_unit != null)
        {
            _unit.enabled = false;
        }

        AudioSource _source = m_kUnitObj.GetComponent<AudioSource>();
        if(_source != null)
        {
            _source.enabled = false;
        }

        // Moves the model and its children onto layer 25 at the local origin.
        NGUITools.SetLayer(m_kUnitObj, 25);
        m_kUnitObj.transform.localPosition = new Vector3(0, 0, 0);

        // The offset is subtracted from each axis; for example Obj_Scale (5,5,5) gives (2,2,2) for
        // a cyclops and (1.5,1.5,1.5) for a colossus.
        if (_SetUnit_Data.unitID == EUnitID.C_GOLIATH ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_GOLIATH)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
        }
        else if (_SetUnit_Data.unitID == EUnitID.C_CYCLOPS ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_CYCLOPS)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3f, Obj_Scale.y - 3f, Obj_Scale.z - 3f);
        }

        else if (_SetUnit_Data.unitID == EUnitID.C_GIGANTES ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_GIGANTES ||
            _SetUnit_Data.unitID == EUnitID.P_GIGANTES)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
        }

        else if (_SetUnit_Data.unitID == EUnitID.C_COLOSSUS ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_COLOSSUS ||
            _SetUnit_Data.unitID == EUnitID.P_COLOSSUS)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3.5f, Obj_Scale.y - 3.5f, Obj_Scale.z - 3.5f);
        }

        else if (_SetUnit_Data.unitID == EUnitID.C_TITIAN ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_TITIAN)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
        }

        else if (_SetUnit_Data.unitID == EUnitID.C_ATLAS ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_ATLAS ||
            _SetUnit_Data.unitID == EUnitID.P_ATLAS)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
        }

        else if (_SetUnit_Data.unitID == EUnitID.C_STOMPER ||
            _SetUnit_Data.unitID == EUnitID.C_Rebel_STOMPER ||
            _SetUnit_Data.unitID == EUnitID.P_STOMPER)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 3.5f, Obj_Scale.y - 3.5f, Obj_Scale.z - 3.5f);
        }

        else if (m_kUnitObj.GetComponent<CapsuleCollider>().height > 1.8)
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.0f, Obj_Scale.y - 1.0f, Obj_Scale.z - 1.0f);
        }

        else
        {
            m_kUnitObj.transform.localScale = new Vector3(Obj_Scale.x - 1.5f, Obj_Scale.y - 1.5f, Obj_Scale.z - 1.5f);
        }


        // Target rotation is 180 degrees around Y.
        LookAtPos = new Vector3(0.0f, 180.0f, 0.0f);

        // Outline 자동 생성.
        SkinnedMeshRenderer[] _smRs = m_kUnitObj.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var sm in _smRs)
        {
            // Sets the _Outline shader value on each skinned mesh's own material instance.
            sm.material.SetFloat("_Outline", 0.08f);
        }

        m_kUnitObj.animation.Play("idle");
    }

	void Update ()
    {
        if (m_kUnitObj != null)
        {
            // Re-applied every frame, so the model keeps facing LookAtPos.
            iTween.RotateUpdate(m_kUnitObj, LookAtPos, 0);
        }
	}

    public void Close()
    {
        // Destroys the model at once; _SetUnit_Data stays set.
        NGUITools.DestroyImmediate(m_kUnitObj);
    }
}
