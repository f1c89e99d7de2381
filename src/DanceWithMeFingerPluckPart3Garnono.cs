/*
 * Runs the longest finger-pluck guitar part on a timed list of cues from Start, using play, stop,
 * singlePluck, slideUp and dropHand as Animator flags. Every cue clears the other four flags and
 * then sets its own, so exactly one of them is true after any cue fires and the controller sees a
 * single request.
 */
using UnityEngine;
using System.Collections;

public class DanceWithMeFingerPluckPart3Garnono : MonoBehaviour 
{
    private const int MY_BASE_TIME = 0;

	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		// Times in seconds: play 0 to 21 and 23 to 37, pluck at 39, stop at 40, play 42 to 114 and
		// 116 to 131, slide up at 132, then drop the hand at 138.
		StartCoroutine(CoStartGuitar(MY_BASE_TIME));
		StartCoroutine(CoStopGuitar(21));
		StartCoroutine(CoStartGuitar(23));
		StartCoroutine(CoStopGuitar(37));
		StartCoroutine(CoSinglePluck(39));
		StartCoroutine(CoStopGuitar(40));
		StartCoroutine(CoStartGuitar(42));
		StartCoroutine(CoStopGuitar(114));
		StartCoroutine(CoStartGuitar(116));
		StartCoroutine(CoStopGuitar(131));
		StartCoroutine(CoSlideUp(132));
		StartCoroutine(CoDropHand(138));
	}

	IEnumerator CoStartGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("slideUp", false);
		animator.SetBool("play", true);
	}

	IEnumerator CoStopGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("slideUp", false);
		animator.SetBool("stop", true);
	}

	/// <summary>
	/// This is the last cue; nothing after 138 s changes the flags, so dropHand stays true.
	/// </summary>
	IEnumerator CoDropHand(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("slideUp", false);
		animator.SetBool("dropHand", true);
	}

	IEnumerator CoSinglePluck(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("slideUp", false);
		animator.SetBool("singlePluck", true);
	}

	IEnumerator CoSlideUp(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("dropHand", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("slideUp", true);
	}

}
