/*
 * Drives the conga player's Animator on a fixed timetable. Start launches one coroutine per cue,
 * and each waits its delay in seconds from Start before setting the play, stop and playFast bools.
 * Every cue sets all three, so only one of them is true after it fires, and the cue that fired
 * latest decides the state.
 */
using UnityEngine;
using System.Collections;

public class MosCarl : MonoBehaviour {
	/// times:
	/// begin: 45
	/// start playing: 46
	/// pause times: 71 -> 74
	/// start playing fast: 82
	/// pause times: 84 -> 91
	/// pause time: 141
	/// start playing fast: 148
	/// pause times: 150 -> 155
	/// stop playing: 176

	private const int MY_BASE_TIME = 45;

	private const int FIRST_PAUSE_TIME = 71;
	private const int FIRST_RESUME_TIME = 74;
	private const int FIRST_PLAY_FAST_TIME = 82;
	private const int SECOND_PAUSE_TIME = 84;
	private const int SECOND_RESUME_TIME = 91;
	private const int THIRD_PAUSE_TIME = 141;
	private const int SECOND_PLAY_FAST_TIME = 148;
	private const int FOURTH_PAUSE_TIME = 150;
	private const int THIRD_RESUME_TIME = 155;
	private const int FIFTH_PAUSE_TIME = 176;

	private Animator animator;
	
	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		// Playing begins one second after the base time, at 46 s; no cue is scheduled at 45
		// itself.
		StartCoroutine(CoStartCongas(MY_BASE_TIME + 1));
		StartCoroutine(CoStopCongas(FIRST_PAUSE_TIME));
		StartCoroutine(CoStartCongas(FIRST_RESUME_TIME));
		// Fast playing lasts only two seconds here, from 82 until the stop at 84.
		StartCoroutine(CoStartPlayFast(FIRST_PLAY_FAST_TIME));
		StartCoroutine(CoStopCongas(SECOND_PAUSE_TIME));
		StartCoroutine(CoStartCongas(SECOND_RESUME_TIME));
		// This stop at 141 ends the normal playing that resumed at 91.
		StartCoroutine(CoStopCongas(THIRD_PAUSE_TIME));
		StartCoroutine(CoStartPlayFast(SECOND_PLAY_FAST_TIME));
		StartCoroutine(CoStopCongas(FOURTH_PAUSE_TIME));
		StartCoroutine(CoStartCongas(THIRD_RESUME_TIME));
		StartCoroutine(CoStopCongas(FIFTH_PAUSE_TIME));
	}
	
	/// <summary>
	/// Delays count from Start, not from the previous cue, because all coroutines are started
	/// together in Start.
	/// </summary>
	private IEnumerator CoStartCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
		animator.SetBool("playFast", false);
	}
	
	private IEnumerator CoStopCongas(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);
		animator.SetBool("play", false);
		animator.SetBool("playFast", false);
	}
	
	private IEnumerator CoStartPlayFast(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", false);
		animator.SetBool("play", false);
		animator.SetBool("playFast", true);
	}
}
