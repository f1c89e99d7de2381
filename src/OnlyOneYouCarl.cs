/*
 * Runs the conga animation from 43 s to 195 s after Start, switching the Animator's play and stop
 * bools together so exactly one is true.
 */
using UnityEngine;
using System.Collections;

public class OnlyOneYouCarl : MonoBehaviour {
	private const int MY_BASE_TIME = 43;
	private const int STOP_TIME = 195;
	
	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		StartCoroutine(CoStartCongas(MY_BASE_TIME));
		// Nothing toggles in between; this single stop ends the part.
		StartCoroutine(CoStopCongas(STOP_TIME));
	}
	
	private IEnumerator CoStartCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}

	private IEnumerator CoStopCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);
		animator.SetBool("play", false);
	}
}
