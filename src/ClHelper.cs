/*
 * Static helpers that rotate a 2D point about a pivot and choose a uniform UI scale from screen
 * height, testing the private height bands from largest down so the first match wins.
 */
using UnityEngine;

public class ClHelper
{
	
	////////////////////레졸루션 수정////////////////////////
    public static Vector2 RotateByAngleV2D(Vector2 v, Vector2 pivot, float angle)
    {
        // Rotates counterclockwise by angle in radians: (1,0) about (0,0) by pi/2 gives about
        // (0,1); x is kept aside because centered.x changes before y is computed.
        var centered = v - pivot;
        var cos = Mathf.Cos(angle);
        var sin = Mathf.Sin(angle);  
        var x = centered.x;
        centered.x = x * cos - centered.y * sin + pivot.x;
        centered.y = x * sin + centered.y * cos + pivot.y;
        return centered;
    }
	
	
	private static bool IsVeryBigsizeResolution()
	{
		return Screen.height > 1190;
	}
	
	private static bool IsBigsizeResolution()
	{
		return Screen.height > 700;
	}


	public static bool IsSmallResolution()
	{
		return Screen.height < 600;
	}


    public static bool Is320Resolution()
    {
        return Screen.height <= 320;
    }

	//3:4 검증
	public static bool Screen3by4()
	{
		// Integer division: width 1024 gives 1024/4*3 = 768, so heights 767 to 769 count as 3:4.
		bool bResult = (Screen.width/4*3 < Screen.height-1 || Screen.width/4*3 > Screen.height+1) ? false : true; // (height+-1)
		return bResult;
	}

	/// <summary>
	/// Bands by height: above 1190 very big, above 700 big, 320 or less _480Ratio, under 600 small,
	/// else normal; e.g. 700 is not above 700 and not under 600, so it gets normalRatio.
	/// </summary>
	public static void SetScaleByResolution(Transform uiTransform, float veryBigRatio, float bigRatio, float normalRatio, float smallRatio, float _480Ratio)
	{
		if (uiTransform == null)
			return;
		if(IsVeryBigsizeResolution())
		{
			uiTransform.localScale = new Vector3(veryBigRatio, veryBigRatio, veryBigRatio);
		}
		else if(IsBigsizeResolution())
		{
			uiTransform.localScale = new Vector3(bigRatio, bigRatio, bigRatio);
		}
        else if(Is320Resolution())
        {
            uiTransform.localScale = new Vector3(_480Ratio, _480Ratio, _480Ratio);
        }
		else if(IsSmallResolution())
		{
			uiTransform.localScale = new Vector3(smallRatio, smallRatio, smallRatio);
		}
		else
		{	
			uiTransform.localScale = new Vector3(normalRatio, normalRatio, normalRatio);
			
		}
		
	}
	
	/// <summary>
	/// Without the 320 band, a height of 320 falls into the small band here.
	/// </summary>
	public static void SetScaleByResolution(Transform uiTransform, float veryBigRatio, float bigRatio, float normalRatio, float smallRatio)
	{
		if (uiTransform == null)
			return;
		
		if(IsVeryBigsizeResolution())
		{
			uiTransform.localScale = new Vector3(veryBigRatio, veryBigRatio, veryBigRatio);
		}
		else if(IsBigsizeResolution())
		{
			uiTransform.localScale = new Vector3(bigRatio, bigRatio, bigRatio);
		}
		else if(IsSmallResolution())
		{
			uiTransform.localScale = new Vector3(smallRatio, smallRatio, smallRatio);
		}
		else
		{	
			uiTransform.localScale = new Vector3(normalRatio, normalRatio, normalRatio);
			
		}
	}
}
