/*
 * Drives a conga animation by timer: Start launches two coroutines that, 38 and 128 seconds after
 * the component starts, flip the Animator's play and stop flags in opposite directions.
 */
using UnityEngine;
using System.Collections;

public class ArcJourneyCarl : MonoBehaviour 
{
	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartCongas(38));
		StartCoroutine(CoStopCongas(128));
	}

	IEnumerator CoStartCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}

	IEnumerator CoStopCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);	
		animator.SetBool("play", false);
	}
}
