/*
 * Static helpers that set the screen orientation only when running on Android or iOS, leaving the
 * orientation on every other platform as it is. ArcJourneyScript.Start calls SetAutoRotation.
 */
using UnityEngine;

public class ScreenHelper
{
	public static void SetAutoRotation() 
	{
		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Screen.orientation = ScreenOrientation.AutoRotation;
		}
	}

	public static void SetPortaitOrientation() 
	{
		if (Application.platform == RuntimePlatform.Android ||
			Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Screen.orientation = ScreenOrientation.Portrait;
		}
	}

	/// <summary>
	/// LandscapeLeft is the landscape direction used here.
	/// </summary>
	public static void SetLandscapeOrientation() 
	{
		if (Application.platform == RuntimePlatform.Android ||
		    Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
	}
}
