/*
 * Holds one XP essence card. The constructor fills exp and success_ratio from the card's ID
 * through the two static lookups, and leaves Count for the caller.
 */
using UnityEngine;

[System.Serializable]
public class XPCard
{
	public EssenseID ID;

	// Exp point
	public float exp;
		
	// success ratio
	public float success_ratio;
	
	public int Count;
	
	public XPCard(EssenseID _ID)
	{
		ID = _ID;
		exp = Convert_exp(_ID);
		success_ratio = Convert_success_ratio(_ID);		
	}
		
	/// <summary>
	/// XP_50, XP_100 and XP_500 map to 50, 100 and 500 exp; any other ID gives 0.
	/// </summary>
	public static float Convert_exp(EssenseID _xpcardID)
    {
        float ret = 0f;
        
        if(_xpcardID == EssenseID.XP_50)                ret = 50f;
        else if(_xpcardID == EssenseID.XP_100)          ret = 100f;
        else if(_xpcardID == EssenseID.XP_500)          ret = 500f;
        
        return ret;
    }
	
	
	/// <summary>
	/// All three XP IDs have a success ratio of 1.0; any other ID gives 0.
	/// </summary>
	public static float Convert_success_ratio(EssenseID _xpcardID)
    {
        float ret = 0f;
 
        
        if(_xpcardID == EssenseID.XP_50)                ret = 1.0f;
        else if(_xpcardID == EssenseID.XP_100)          ret = 1.0f;
        else if(_xpcardID == EssenseID.XP_500)          ret = 1.0f;
        
        return ret;
    }
	   
};
