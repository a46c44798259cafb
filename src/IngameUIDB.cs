/*
 * Caches in-game UI prefabs from Resources keyed by EIngameuiID, storing one only if its ID is new
 * and the load is non-null. GetIngameUIGameObject returns null for anything not yet loaded, so the
 * Init methods must run first.
 */
using UnityEngine;
using System.Collections.Generic;

public class IngameUIDB : MonoBehaviour {
	
	public Dictionary<EIngameuiID, GameObject> ingameuiDB = new Dictionary<EIngameuiID, GameObject>();
   
    public GameObject GetIngameUIGameObject(EIngameuiID pID)
    {
        GameObject g = null;
        ingameuiDB.TryGetValue(pID ,out g);
		return g;
    }
	
	void InitIngameUI(string resourcePath, EIngameuiID pID)
	{
		if(ingameuiDB.ContainsKey(pID))
			return;

		GameObject objUI = (GameObject)Resources.Load(resourcePath) as GameObject;
	    if(objUI != null)
            ingameuiDB.Add(pID, objUI);
	}

    public void InitSkillDescLeft_UI()
    {
        InitIngameUI("Skill_Left_Desc", EIngameuiID.PID_SKILLDESC_LEFT);
    }

    public void InitSkillDescRight_UI()
    {
        InitIngameUI("Skill_Right_Desc", EIngameuiID.PID_SKILLDESC_RIGHT);
    }

    public void InitInGameUI()
    {
        InitSkillDescLeft_UI();
        InitSkillDescRight_UI();
    }

    public void InitGardianEffect(GuardianID _guardianID)
    {
        // Builds the enum member name from the guardian value's name: a GuardianID member named X
        // gives PID_GUARDIANEFFECT_X. Enum.Parse throws if EIngameuiID has no such member.
        EIngameuiID pID = (EIngameuiID)System.Enum.Parse(typeof(EIngameuiID), "PID_GUARDIANEFFECT_" + _guardianID) ;
        string res_path = GuardianUI.Get_Guardian_SkillEffectPath(_guardianID);
        InitIngameUI( res_path, pID);
    }
}
