/*
 * Plays congas for a short timed spell: 3 seconds after Start it sets go, and at 32 seconds it
 * clears go and sets stop on the Animator.
 */
using UnityEngine;
using System.Collections;

public class CarlPlayConga : MonoBehaviour 
{
	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartCongas(3));
		StartCoroutine(CoStopCongas(32));
	}

	IEnumerator CoStartCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("go", true);
	}

	IEnumerator CoStopCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("go", false);	
		animator.SetBool("stop", true);
	}
}
