/*
 * Drives a short flute performance by timer: raise the flute at 2 s, start fingering at 3 s and
 * lower it at 34 s, each by setting one Animator boolean that is never cleared.
 */
using UnityEngine;
using System.Collections;

public class MichelleFlutePlay : MonoBehaviour 
{
	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartFlute(2));
		StartCoroutine(CoStartFingering(3));
		StartCoroutine(CoStopPlaying(34));
	}

	IEnumerator CoStartFlute(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("up", true);
	}

	IEnumerator CoStartFingering(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("playFingers", true);
	}

	IEnumerator CoStopPlaying(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("down", true);
	}
}
