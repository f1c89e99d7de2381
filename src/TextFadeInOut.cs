/*
 * Chains the base fade-in and fade-out: Render drives FadeIn on each call until alpha reaches 1,
 * restarts the clock with ResetAlpha(1), then drives FadeOut to 0, and returns true only after
 * both. Example: Render(5) peaks at 5 s and ends at 10 s.
 */
using UnityEngine;

public class TextFadeInOut : TextFade
{	
	bool doFadeInText;
	bool doneFadingInText;
	bool doFadeOutText;
	bool doneFadingOutText;
	bool finishedAllFadeText;
	
	public TextFadeInOut(GUIText guiText) : base(guiText, 1.0f)
	{
		Reset();
	}
	
	public void Reset()
	{
		doFadeInText    	   = true;
		doneFadingInText 	   = false;
		doFadeOutText 		   = false;
		doneFadingOutText 	   = false;
		finishedAllFadeText	   = false;
	}
	
	public bool Render(int seconds)
	{		
		if(doFadeInText)
		{				
			doneFadingInText = FadeIn(seconds);
			if(doneFadingInText)
			{
				ResetAlpha(1.0f);			
				doFadeInText = false;
				doFadeOutText = true;
			}
		}
		else
		if(doFadeOutText)
		{			
			doneFadingOutText = FadeOut(seconds);
			if(doneFadingOutText)
			{
				ResetAlpha(0.0f);
				doFadeOutText = false;
				finishedAllFadeText = true;
			}
		}
		return finishedAllFadeText;
	}
}
