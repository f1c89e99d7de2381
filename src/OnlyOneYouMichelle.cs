/*
 * Times a flute player's Animator to the song: the flute is raised at 42 s after Start, fingering
 * runs from 43 to 64 s and again from 71 to 195 s, and the flute comes down at 197 s. Start
 * launches every coroutine at once, each waiting its own delay from that moment, so the order
 * comes only from the delays.
 */
using UnityEngine;
using System.Collections;

public class OnlyOneYouMichelle : MonoBehaviour
{
	// "blanket base time" is used to offset notes to match beat count
	
	const int MY_BASE_TIME 		 		= 43;
	
	const int START_FINGERING_TIME 		= MY_BASE_TIME;
	
	const int FIRST_PAUSE_TIME 			= 64;
	
	const int RESUME_TIME 		 		= 71;
	
	const int SECOND_PAUSE_TIME 		= 195;
	
	const int LOWER_FLUTE_TIME 		 	= 197;

	private Animator animator;
	
    // Start is called by the framework automatically
    void Start()
    {
		animator = GetComponent<Animator>();
		StartCoroutine(CoRaiseFlute(MY_BASE_TIME-1));
		StartCoroutine(CoStartFingering(START_FINGERING_TIME));
		StartCoroutine(CoStopFingering(FIRST_PAUSE_TIME));
		StartCoroutine(CoStartFingering(RESUME_TIME));
		StartCoroutine(CoStopFingering(SECOND_PAUSE_TIME));
		StartCoroutine(CoLowerFlute(LOWER_FLUTE_TIME));
    }
	
	IEnumerator CoRaiseFlute(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteUp", true);
	}
	
	/// <summary>
	/// Each fingering coroutine sets its own bool and clears the other two, so the Animator never
	/// sees two of these three flags true at once; fluteUp is left as it is.
	/// </summary>
	IEnumerator CoStartFingering(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("startFingering", true);
		animator.SetBool("stopFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	IEnumerator CoStopFingering(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("stopFingering", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	IEnumerator CoLowerFlute(int when)
	{
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteDown", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("stopFingering", false);
	}
}
