/*
 * Runs three timed flute cues from Start, each setting one Animator boolean to true and never
 * clearing it: fluteUp at 21 s, fingering at 39 s and fluteDown at 128 s.
 */
using UnityEngine;
using System.Collections;

public class ArcJourneyMichelle : MonoBehaviour 
{
    Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();
		StartCoroutine(CoRaiseFlute(21));
		StartCoroutine(CoStartFingering(39));
		StartCoroutine(CoLowerFlute(128));
	}

	IEnumerator CoRaiseFlute(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteUp", true);
	}

	IEnumerator CoStartFingering(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("fingering", true);
	}

	IEnumerator CoLowerFlute(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteDown", true);
	}
}
