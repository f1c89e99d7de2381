/*
 * Plays the keyboard animation from Start and stops it at 213 s, setting the Animator's play and
 * stop bools to opposite values.
 */
using UnityEngine;
using System.Collections;

public class MosMarisa : MonoBehaviour {

	private Animator animator;
	
	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		StartCoroutine(CoStartKeyboard(0));
		// Same second as the applause cue in ManOfSorrowsScript.
		StartCoroutine(CoStopKeyboard(213));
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
