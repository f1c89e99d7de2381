/*
 * Plays the guitarist's animation from 43 s, stops at 194, plays again for one second from 195 to
 * 196, and sets dropHand at 195.
 */
using UnityEngine;
using System.Collections;

public class OnlyOneYouGarnono : MonoBehaviour {
	//important time stamps
	private const int MY_BASE_TIME = 43;
	
	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		// Even indices start playing and odd indices stop it, so the pairs are 43 to 194 and 195
		// to 196.
		int[] chokeTimes = new int[4];
		chokeTimes[0] = MY_BASE_TIME;
		chokeTimes[1] = 194;
		chokeTimes[2] = 195;
		chokeTimes[3] = 196;
		for (int i = 0; i < chokeTimes.Length; i++) {
			if (i % 2 == 0) {
				StartCoroutine(CoStartGuitar(chokeTimes[i]));
			} else {
				StartCoroutine(CoStopGuitar(chokeTimes[i]));
			}
		}
		
		// Scheduled for the same second as the start at chokeTimes[2]; dropHand is not cleared
		// afterwards.
		StartCoroutine(CoDropHand(195));
	}
	
	private IEnumerator CoStartGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", false);
		animator.SetBool("play", true);
	}
	
	private IEnumerator CoStopGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", true);
	}
	
	private IEnumerator CoDropHand(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("dropHand", true);
	}
}
