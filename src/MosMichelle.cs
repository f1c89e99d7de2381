/*
 * Animates the flutist, with all times counted from Start: the flute is raised at 45 s, fingering
 * toggles on and off at listed seconds, and the flute is lowered at 215 s.
 */
using UnityEngine;
using System.Collections;

public class MosMichelle : MonoBehaviour {
	private const int MY_BASE_TIME = 45;
	private const int RAISE_FLUTE_TIME = 45;
	private const int START_FINGERING_TIME = 46;
	private const int STOP_FINGERING_TIME = 98;
	private const int LOWER_FLUTE_TIME = 215;
	private Animator animator;
	private int[] fluteTimes;

	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		// Even indices start fingering and the next odd index stops it, giving eight spans such as
		// 46 to 72 and 90 to 153. Keep the length even so that the last entry, 210, is a stop.
		fluteTimes = new int[16];
		fluteTimes[0] = START_FINGERING_TIME;
		fluteTimes[1] = 72;
		fluteTimes[2] = 73;
		fluteTimes[3] = 80;
		fluteTimes[4] = 85;
		fluteTimes[5] = 89;
		fluteTimes[6] = 90;

		fluteTimes[7] = 153;
		fluteTimes[8] = 155;
		
		fluteTimes[9] = 182;
		fluteTimes[10] = 183;
		fluteTimes[11] = 188;
		fluteTimes[12] = 190;
		fluteTimes[13] = 199;
		fluteTimes[14] = 208;
		fluteTimes[15] = 210;
		
		StartCoroutine(CoRaiseFlute(RAISE_FLUTE_TIME));
		for (int i = 0; i < fluteTimes.Length; i++) {
			if (i % 2 == 0) {
				StartCoroutine(CoStartFingering(fluteTimes[i]));
			} else {
				StartCoroutine(CoStopFingering(fluteTimes[i]));
			}
		}
		
		StartCoroutine(CoLowerFlute(LOWER_FLUTE_TIME));
	}
	
	private IEnumerator CoRaiseFlute(int when) {
		yield return new WaitForSeconds(when);
		// fluteUp is never set back to false here; lowering is signalled through fluteDown
		// instead.
		animator.SetBool("fluteUp", true);
	}
	
	private IEnumerator CoStartFingering(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("startFingering", true);
		animator.SetBool("stopFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	private IEnumerator CoStopFingering(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stopFingering", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("fluteDown", false);
	}
	
	/// <summary>
	/// Clears both fingering bools so that, among these three, only fluteDown stays set.
	/// </summary>
	private IEnumerator CoLowerFlute(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("fluteDown", true);
		animator.SetBool("startFingering", false);
		animator.SetBool("stopFingering", false);
	}
}
