/*
 * Drives two detail panels side by side. Set stores each unit ID and passes it to its own panel.
 * OnClose resets both panels, clears both IDs to C_NONE, and deactivates the page with all its
 * children.
 */
using UnityEngine;

public class ClassUpDetailPage : MonoBehaviour {
    
    public EUnitID unitID1;
    public CareersDetailUIManager unit_CareersDetailUIManager1=null;

    public EUnitID unitID2;
    public CareersDetailUIManager unit_CareersDetailUIManager2=null;

    public void Set(EUnitID _unitID1, EUnitID _unitID2) {
        unitID1 = _unitID1;
        this.unit_CareersDetailUIManager1.Set(unitID1);

        unitID2 = _unitID2;
        this.unit_CareersDetailUIManager2.Set(unitID2);
    }

    public void OnClose() {
        unit_CareersDetailUIManager1.ReSet();
        unit_CareersDetailUIManager2.ReSet();

        unitID1 = EUnitID.C_NONE;
        unitID2 = EUnitID.C_NONE;

        this.gameObject.SetActiveRecursively(false);
    }

}
