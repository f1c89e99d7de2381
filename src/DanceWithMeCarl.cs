/*
 * Turns a conga animation on and off on a timed schedule taken from one list, pairing each start
 * with the stop after it.
 */
using UnityEngine;
using System.Collections;

public class DanceWithMeCarl : MonoBehaviour 
{
    private const int MY_BASE_TIME = 0;

	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	

		// Even indexes start and odd indexes stop, all timed from Start: on at 55, off at 143, on
		// at 148, and so on. The list needs an even length and rising times to keep each on paired
		// with the next off.
		int[] whenStart = {55, 143, 148, 220, 223, 236, 244, 316, 319, 332, 337, 352};
		for (int i = 0; i < whenStart.Length; i++) {
			if (i % 2 == 0) {
				StartCoroutine(CoStartCongas(whenStart[i]));
			} else {
				StartCoroutine(CoStopCongas(whenStart[i]));
			}
		}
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
