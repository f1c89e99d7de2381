/*
 * Plays two flute passages on a timed schedule. In each, the flute is raised, fingering is
 * switched on and off in pairs from a list, and the flute is lowered: first from 105 s to 146 s,
 * then from 198 s to 238 s. Each cue sets its own Animator flag and clears some of the others,
 * moving the controller between up, fingering, stopped and down.
 */
using UnityEngine;
using System.Collections;

public class DanceWithMeMichelle : MonoBehaviour 
{
    private const int MY_BASE_TIME = 0;
    private const int FIRST_UP_TIME = 105;
    private const int FIRST_DOWN_TIME = 146;
    private const int SECOND_UP_TIME = 198;
    private const int SECOND_DOWN_TIME = 238;

	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		// Even indexes start fingering and odd indexes stop it, so each list holds on-off pairs;
		// the first passage fingers from 106 to 126 s and from 128 to 143 s.
		int [] startFingering = {106, 126, 128, 143};
		int [] startFingering2 = {199, 207, 210, 220, 223, 224, 226, 228, 230, 237};
		
		// All delays count from Start, so the raise at 105 s comes before the first fingering at
		// 106 s only because the numbers are ordered that way.
		StartCoroutine(CoRaiseFlute(MY_BASE_TIME + FIRST_UP_TIME));
		for (int i = 0; i < startFingering.Length; i++) {
			if (i % 2 == 0) {
				StartCoroutine(CoStartFingering(startFingering[i]));
			} else {
				StartCoroutine(CoStopFingering(startFingering[i]));
			}
		}
		StartCoroutine(CoLowerFlute(MY_BASE_TIME + FIRST_DOWN_TIME));

		StartCoroutine(CoRaiseFlute(MY_BASE_TIME + SECOND_UP_TIME));
		for (int i = 0; i < startFingering2.Length; i++) {
			if (i % 2 == 0) {
				StartCoroutine(CoStartFingering(startFingering2[i]));
			} else {
				StartCoroutine(CoStopFingering(startFingering2[i]));
			}
		}
		StartCoroutine(CoLowerFlute(MY_BASE_TIME + SECOND_DOWN_TIME));
	}

	IEnumerator CoRaiseFlute(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteDown", false);
		animator.SetBool("fluteUp", true);
	}

	IEnumerator CoStartFingering(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("startFingering", true);
		animator.SetBool("stopFingering", false);
		animator.SetBool("fluteDown", false);
		animator.SetBool("fluteUp", false);
	}

	IEnumerator CoStopFingering(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stopFingering", true);
		animator.SetBool("fluteDown", false);
		animator.SetBool("startFingering", false);
		animator.SetBool("fluteDown", false);
	}

	/// <summary>
	/// Lowering also clears both fingering flags, leaving fluteDown as the only request.
	/// </summary>
	IEnumerator CoLowerFlute(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteDown", true);
		animator.SetBool("fluteUp", false);
		animator.SetBool("startFingering", false);
		animator.SetBool("stopFingering", false);
	}
}
