/*
 * Runs a keyboard animation between 3 and 32 seconds after Start: it sets go at the first cue,
 * then clears go and sets stop at the second.
 */
using UnityEngine;
using System.Collections;

public class MarisaPlayKeyboard : MonoBehaviour 
{
	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartKeyboard(3));
		StartCoroutine(CoStopKeyboard(32));
	}

	IEnumerator CoStartKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("go", true);
	}

	IEnumerator CoStopKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("go", false);	
		animator.SetBool("stop", true);
	}
}
