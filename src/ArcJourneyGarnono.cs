/*
 * Steps a guitar Animator through a fixed list of cues. Each coroutine waits its own delay,
 * counted from Start, and then sets one named boolean to true, and none of them is ever cleared.
 */
using UnityEngine;
using System.Collections;

public class ArcJourneyGarnono : MonoBehaviour 
{
	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartGuitar("intro", 18));
		StartCoroutine(CoStartGuitar("strum", 23));
		StartCoroutine(CoStartGuitar("lick1", 26));
		StartCoroutine(CoStartGuitar("slideToChordPos", 37));
		StartCoroutine(CoStartGuitar("startSong", 40));
		StartCoroutine(CoStartGuitar("changeChords", 55));
		StartCoroutine(CoStartGuitar("endChord", 90));
		StartCoroutine(CoStartGuitar("endSong", 128));
	}

	/// <summary>
	/// The delay is counted from Start, not from the previous cue, so the cues fire in list order
	/// only because their times go up.
	/// </summary>
	IEnumerator CoStartGuitar(string transition, int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool(transition, true);
	}
}
