/*
 * Drives a guitarist's Animator on a timeline from Start with four bools, normal play, stop, slow
 * play and dropped hand; each coroutine sets exactly one of them true and clears the rest. After
 * the listed play spans come slow playing from 315 to 321 s, a brief play from 323 to 324 s and
 * the dropped hand at 326 s.
 */
using UnityEngine;
using System.Collections;

public class ThankYouGarnono : MonoBehaviour
{
	// "blanket base time" is used to offset notes to match beat count
	
	const int MY_BASE_TIME 	= 4;
	
	private Animator animator;
	
    // Start is called by the framework automatically
    void Start()
    {
		animator = GetComponent<Animator>();
		
		// Pairs of start and stop times: even indices start and odd ones stop, giving play spans
		// of 4–82, 93–189, 190–304, 306–307 and 311–312 s.
		int[] times = {4,82,93,189,190,304,306,307,311,312};
		
		for(int i=0; i<times.Length; i++)
		{
			if(i%2==0)
				StartCoroutine(CoStartGuitar(times[i]));
			else
				StartCoroutine(CoStopGuitar(times[i]));
		}
		
		StartCoroutine(CoStartSlowGuitar(315));
		StartCoroutine(CoStopGuitar(321));
		
		StartCoroutine(CoStartGuitar(323));
		StartCoroutine(CoStopGuitar(324));
		StartCoroutine(CoDropHand(326));
		
    }
	
	IEnumerator CoStartGuitar(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("playSlow", false);
		animator.SetBool("play", true);
	}
	
	IEnumerator CoStopGuitar(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("playSlow", false);
		animator.SetBool("stop", true);
	}	

	IEnumerator CoStartSlowGuitar(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("playSlow", true);
	}
	
	IEnumerator CoDropHand(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("playSlow", false);
		animator.SetBool("dropHand", true);		
	}
}
