/*
 * HawkEye variant that changes only unitID, overwriting C_HAWKEYE.
 */
using UnityEngine;


public class ParagonHawkEye : HawkEye {


	public ParagonHawkEye()
	{
		unitID 			= EUnitID.P_HAWKEYE;
	}

}
