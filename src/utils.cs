/*
 * Scales positions from an 800 by 480 layout to the current screen. Example: getX(400) on a
 * 1920-pixel-wide screen is 50 percent, giving 960.
 */
using UnityEngine;

public class Utils {
	
	#region Renders
	//800 x 480
	public static float getX(float valX)
	{
		float  newWidth= (((valX * 100f) / 800f));
		newWidth = (newWidth * Screen.width) / 100;
		return newWidth;
	}
	public static float getY(float valY)
	{
		float newHeight= (((valY * 100f) / 480f));
		newHeight =  (newHeight * Screen.height) / 100;
		return newHeight;
	}
	
	#endregion
	
	#region GameManager
	public bool isBackKeyPressed()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			return true;
			
		}
		
		return false;
	}
	#endregion
	
	
}
