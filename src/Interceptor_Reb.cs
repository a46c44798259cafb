/*
 * Interceptor variant that changes only unitID, overwriting C_INTERCEPTOR.
 */
using UnityEngine;

public class Interceptor_Reb : Interceptor {


	public Interceptor_Reb()
	{
		unitID 			= EUnitID.C_Rebel_INTERCEPTOR;
	}
}
