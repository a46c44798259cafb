/*
 * HawkEye variant that changes only unitID, overwriting C_HAWKEYE.
 */
using UnityEngine;


public class HawkEye_Reb : HawkEye {


	public HawkEye_Reb()
	{
		unitID 			= EUnitID.C_Rebel_HAWKEYE;
	}

}
