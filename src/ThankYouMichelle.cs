/*
 * Schedules a flute player's Animator from Start: flute up at 3 s, slow fingering from 4 s,
 * fingering stopped at 77 s, then the fingering spans in fluteTimes, and the flute down at 317 s.
 * Every coroutine is started in Start and waits its own delay, so the order comes only from the
 * times.
 */
using UnityEngine;
using System.Collections;

public class ThankYouMichelle : MonoBehaviour
{	
	const int MY_BASE_TIME 	= 4;
	
	const int RAISE_FLUTE_TIME  	 = MY_BASE_TIME-1;
	
	const int START_SLOW_FINGERING_TIME 		= MY_BASE_TIME;
	
	const int STOP_FIRST_FINGERING_TIME 		= 77;	
		
	const int LOWER_FLUTE_TIME 		 			= 317;
	
	private Animator animator;
	
	private int[] fluteTimes;
	
    // Start is called by the framework automatically
    void Start()
    {
		animator = GetComponent<Animator>();
				
		// Alternating start and stop times, with even indices starting fingering and odd ones
		// stopping it: spans of 93–111, 121–161, 164–179 and 190–302 s. An odd length would leave
		// the last span without a stop.
		fluteTimes = new int[8];		
		fluteTimes[0] = 93;
		fluteTimes[1] = 111; 
		fluteTimes[2] = 121;
		fluteTimes[3] = 161; 
		fluteTimes[4] = 164;
		fluteTimes[5] = 179; 
		fluteTimes[6] = 190;
		fluteTimes[7] = 302;
		
		StartCoroutine(CoRaiseFlute(RAISE_FLUTE_TIME));
		StartCoroutine(CoStartSlowFingering(START_SLOW_FINGERING_TIME));
		StartCoroutine(CoStopFingering(STOP_FIRST_FINGERING_TIME));
		
		for(int i=0; i<fluteTimes.Length; i++)
		{
			if(i%2==0)
				StartCoroutine(CoStartFingering(fluteTimes[i]));
			else
				StartCoroutine(CoStopFingering(fluteTimes[i]));
		}
		
		StartCoroutine(CoLowerFlute(LOWER_FLUTE_TIME));
    }
	
	IEnumerator CoRaiseFlute(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteUp", true);
	}
	
	/// <summary>
	/// Only this coroutine touches startSlowFingering; the later ones leave it as it is.
	/// </summary>
	IEnumerator CoStartSlowFingering(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("startSlowFingering", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("stopFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	IEnumerator CoStartFingering(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("startFingering", true);
		animator.SetBool("stopFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	IEnumerator CoStopFingering(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("stopFingering", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	IEnumerator CoLowerFlute(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteDown", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("stopFingering", false);
	}	
}
