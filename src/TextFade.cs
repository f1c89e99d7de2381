using UnityEngine;

/// <summary>
/// Fades a GUIText's alpha over a given time while forcing its color to (redHack, 1, 1).
/// </summary>
public class TextFade  
{	 
	GUIText text;
	
	float currTimeMs;
	float prevTimeMs;
	bool done;	
	Color color;
	
	float redHack;	
	
	//	**************************
	//	PUBLIC METHODS
	//	**************************	
	public TextFade(GUIText text, float redHack)
	{
		this.text = text;
		this.redHack = redHack;
	}

	/// <summary>
	/// Call this before each fade. It restarts the clock and clears done, so the next fade runs
	/// from zero.
	/// </summary>
	public void ResetAlpha(float alpha)
	{		
		currTimeMs = Time.time*1000;
		prevTimeMs = currTimeMs;
		done = false;
		color = text.color;
		color.a = alpha;
		text.color = color;
	}
	
	private void FadeInText(float increment)
	{
		// Lerp clamps, so alpha reaches exactly 1 once elapsed time reaches the duration.
		float alpha = Mathf.Lerp(0.0f, 1.0f,increment);
		if(alpha >= 1)
		{		
			done = true;
			prevTimeMs = currTimeMs;
		}
		color.a = alpha;
		// DANGER DANGER DANGER!!! any function that has class color as an arg is
		// trying to modify a cpy, not a ref ptr as might be expected
		// so, only way to modify is to change z multiple times and set it at end
		color.r = redHack;
		color.g = 1.0f;
		color.b = 1.0f;
		// Color is a struct, so the edited copy has to be written back to take effect.
		text.color = color;
	}
	
	private void FadeOutText(float increment)
	{				
		float alpha = Mathf.Lerp(1.0f, 0.0f,increment);
		if(alpha <= 0)
		{		
			done = true;			
		}
		color.a = alpha;
		color.r = redHack;
		color.g = 1.0f;
		color.b = 1.0f;
		text.color = color;	
	}
	
	//	**************************
	//	INTERFACE METHODS
	//	**************************
	
	// call this when you want to do a screed of time
	public bool FadeIn(int duration)
	{		
		// After finishing, the method keeps returning true without touching the text until
		// ResetAlpha is called.
		if(done)
			return true;		
		currTimeMs = Time.time*1000;		
		float deltaTimeMs = currTimeMs - prevTimeMs;
		float sumTimeMs = duration * 1000.0f;
		// For example, 2500 ms elapsed of a 5 s fade gives 0.5, which is half alpha.
		float increment = deltaTimeMs/sumTimeMs;
		FadeInText(increment);		
		return false;
	}	
	
	// call this when you want to do a fade screed of time
	public bool FadeOut(int duration)
	{		
		if(done)
			return true;		
		currTimeMs = Time.time*1000;		
		float deltaTimeMs = currTimeMs - prevTimeMs;
		float sumTimeMs = duration * 1000.0f;
		float increment = deltaTimeMs/sumTimeMs;
		FadeOutText(increment);		
		return false;
	}	
}
