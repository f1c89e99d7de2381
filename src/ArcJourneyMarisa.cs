/*
 * Starts and stops a keyboard animation by timer: 38 seconds after Start it sets play and clears
 * stop, and at 128 seconds it does the reverse.
 */
using UnityEngine;
using System.Collections;

public class ArcJourneyMarisa : MonoBehaviour 
{
	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartKeyboard(38));
		StartCoroutine(CoStopKeyboard(128));
	}

	IEnumerator CoStartKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}

	IEnumerator CoStopKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);	
		animator.SetBool("play", false);
	}
}
