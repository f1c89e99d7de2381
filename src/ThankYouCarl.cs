/*
 * Plays and stops a conga Animator on a timeline from Start: playing from 92 to 133 s, 134 to 162
 * s, 164 to 188 s and 190 to 304 s. Each coroutine sets one of play or stop and clears the other,
 * so only the delays decide the order.
 */
using UnityEngine;
using System.Collections;

public class ThankYouCarl : MonoBehaviour
{
	const int MY_BASE_TIME 	= 4;
	
	private const int START_TIME = 92;	
	
	private const int STOP_TIME = 304;
	
	private Animator animator;
	
    // Start is called by the framework automatically
    void Start()
    {
		animator = GetComponent<Animator>();
		
		StartCoroutine(CoStartCongas(START_TIME));
		StartCoroutine(CoStopCongas(133));
		
		StartCoroutine(CoStartCongas(134));
		StartCoroutine(CoStopCongas(162));
		
		StartCoroutine(CoStartCongas(164));
		StartCoroutine(CoStopCongas(188));
		
		StartCoroutine(CoStartCongas(190));
		StartCoroutine(CoStopCongas(STOP_TIME));
		
    }
	
	IEnumerator CoStartCongas(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}
	
	IEnumerator CoStopCongas(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);
		animator.SetBool("play", false);
	}		
}
