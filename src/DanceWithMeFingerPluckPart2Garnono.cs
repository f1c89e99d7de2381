/*
 * Plays a guitar part on fixed cues from Start: play at 0 s, stop at 20 s, play at 22 s, stop at
 * 37 s, a slide up at 39 s and a last stop at 40 s. Each cue sets its own Animator flag and clears
 * the others it touches.
 */
using UnityEngine;
using System.Collections;

public class DanceWithMeFingerPluckPart2Garnono : MonoBehaviour 
{
    private const int MY_BASE_TIME = 0;

	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartGuitar(MY_BASE_TIME));
		StartCoroutine(CoStopGuitar(20));
		StartCoroutine(CoStartGuitar(22));
		StartCoroutine(CoStopGuitar(37));
		StartCoroutine(CoSlideUp(39));
		StartCoroutine(CoStopGuitar(40));
	}

	IEnumerator CoStartGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", false);
		animator.SetBool("slideUp", false);
		animator.SetBool("play", true);
	}

	/// <summary>
	/// Also clears singlePluck, which no cue in this component sets.
	/// </summary>
	IEnumerator CoStopGuitar(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("singlePluck", false);
		animator.SetBool("slideUp", false);
		animator.SetBool("stop", true);
	}

	IEnumerator CoSlideUp(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", false);
		animator.SetBool("stop", false);
		animator.SetBool("slideUp", true);
	}
}
