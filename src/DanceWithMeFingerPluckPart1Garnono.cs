/*
 * Runs a finger-pluck guitar animation on fixed cues from Start: play from 0 to 21 s, again from
 * 23 to 37 s, a single pluck at 39 s and a stop at 40 s. Each cue clears the other two flags
 * before setting its own, so only one of play, stop and singlePluck is true at a time.
 */
using UnityEngine;
using System.Collections;

public class DanceWithMeFingerPluckPart1Garnono : MonoBehaviour 
{
    private const int MY_BASE_TIME = 0;

	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartGuitar(MY_BASE_TIME));
		StartCoroutine(CoStopGuitar(21));
		StartCoroutine(CoStartGuitar(23));
		StartCoroutine(CoStopGuitar(37));
		StartCoroutine(CoSinglePluck(39));
		StartCoroutine(CoStopGuitar(40));
	}

	IEnumerator CoStartGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("play", true);
	}

	IEnumerator CoStopGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("stop", true);
	}

	IEnumerator CoSinglePluck(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("singlePluck", true);
	}
}
