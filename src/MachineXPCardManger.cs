/*
 * Returns the Machine to experience mode from the XP card view: it sets the mode flags, closes
 * both unit previews, reopens the unit list, resets the XP card, closes the essence panel and
 * hides this object.
 */
using UnityEngine;

public class MachineXPCardManger : MonoBehaviour {
	
	public		Machine		machine;

	public void OnBack(){
		machine.ActiveButton.SetActiveRecursively(false);
		machine.expMode     = true;
		machine.mixMode		= false;
		machine.isSetMode	= true;
		machine.isSetUnit	= false;
		machine.isSetCard	= false;
		
		
		// Either preview may be missing, so each one is checked before it is closed.
		if (machine.Unit_ObjMan != null) {
			machine.Unit_ObjMan.Close();
		}
		if (machine.Unit_ObjMan2 != null) {
			machine.Unit_ObjMan2.Close();
		}
		machine.UnitMan.transform.gameObject.SetActiveRecursively(true);
		machine.UnitMan.OnOpen();
		machine.ReSet_XpCard();
		
		machine.EssenceMan.OnClose();
		machine._BlockFrame_Essence.SetActiveRecursively(false);
		machine.ActiveButton.SetActiveRecursively(false);
		machine._DescObj.SetActiveRecursively(true);
		gameObject.SetActiveRecursively( false );
	}
	
	
}
