/*
 * Interceptor variant that changes only unitID, overwriting C_INTERCEPTOR.
 */
using UnityEngine;

public class ParagonInterceptor : Interceptor {

	public ParagonInterceptor()
	{
		unitID 			= EUnitID.P_INTERCEPTOR;
	}

}
