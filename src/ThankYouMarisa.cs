/*
 * Starts the keyboard player's play animation 4 seconds after Start and stops it at 312 seconds;
 * each coroutine sets one of the play and stop bools and clears the other.
 */
using UnityEngine;
using System.Collections;

public class ThankYouMarisa : MonoBehaviour
{
	private Animator animator;
	
    // Start is called by the framework automatically
    void Start()
    {
		animator = GetComponent<Animator>();
		
		StartCoroutine(CoStartKeyboard(4));
		StartCoroutine(CoStopKeyboard(312));
		
    }
	
	IEnumerator CoStartKeyboard(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}
	
	IEnumerator CoStopKeyboard(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);
		animator.SetBool("play", false);
	}		
}
