/*
 * Plays the keyboard animation from Start until 195 s, setting the Animator's play and stop bools
 * to opposite values at each cue.
 */
using UnityEngine;
using System.Collections;

public class OnlyOneYouMarisa : MonoBehaviour {
	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		StartCoroutine(CoStartKeyboard(0));
		// Stops in the same second as OnlyOneYouCarl's congas.
		StartCoroutine(CoStopKeyboard(195));
	}
	
	private IEnumerator CoStartKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}
	
	private IEnumerator CoStopKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);
		animator.SetBool("play", false);
	}
}
