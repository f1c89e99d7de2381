/*
 * Dims the attached Light to zero over five seconds, starting 13 seconds after Start, then
 * deactivates its own game object. Start caches the light and its starting intensity, the
 * coroutine stamps the fade's start time and raises startFade, and Update fades each frame until
 * done is set.
 */
using UnityEngine;
using System.Collections;

public class LightFade : MonoBehaviour
{
	//--------------------
    // PRIVATE VARIABLES
	//--------------------
		
	private bool done;
	private bool startFade;
	private float currTimeMs;
	private float prevTimeMs;
	private float duration;
	private Light light;
	private float startIntensity;
		
	//	**************************
	//	MONOBEHAVIOR METHODS
	//	**************************		
	
	// Start is called by the framework automatically
    void Start()
    {
	   done				= false;
	   startFade		= false;
	   duration			= 5.0f;
	   light			= (Light)gameObject.GetComponent(typeof(Light));
	   startIntensity	= light.intensity;
	   
	   StartCoroutine( CoFadeOut(13) );
    }
	
    IEnumerator CoFadeOut(int when)
    {	  
	   yield return new WaitForSeconds(when);
	   currTimeMs = Time.time*1000; 
	   prevTimeMs = currTimeMs;
	   startFade  = true;
    }
	
	// Update is called once per frame
	void Update () 
	{			
		if(done || !startFade)
			return;
				
		currTimeMs = Time.time*1000;
		float deltaTimeMs = currTimeMs - prevTimeMs;
		float sumTimeMs = duration*1000;
		// Fraction of the five seconds elapsed; Lerp clamps it to 1, so the intensity reaches
		// exactly 0 once the time is up. Example: a start intensity of 2 at 2.5 s gives 0.5 and an
		// intensity of 1.
		float increment = deltaTimeMs/sumTimeMs;
		light.intensity = Mathf.Lerp(startIntensity,  0,  increment);				
		if(light.intensity<=0)
		{
			done = true;
			gameObject.SetActive(false);
		}
	}	

}
