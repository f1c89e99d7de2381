/*
 * Toggles the guitarist's Animator between play and stop at listed seconds after Start, then
 * lowers the hand at the end.
 */
using UnityEngine;
using System.Collections;

public class MosGarnono : MonoBehaviour {
	private const int MY_BASE_TIME = 0;
	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = this.GetComponent<Animator>();
		
		// Times go in start/stop pairs: an even index starts playing and the next odd index stops
		// it, so the array needs an even length to end stopped. For example, entries 4 and 5 give
		// play from 45 until 98.
		int[] chokeTimes = new int[28];
		chokeTimes[0] = 0;
		chokeTimes[1] = 26;
		chokeTimes[2] = 29;
		chokeTimes[3] = 40;
		chokeTimes[4] = 45;
		chokeTimes[5] = 98;
		chokeTimes[6] = 100;

		chokeTimes[7] = 103;
		chokeTimes[8] = 104;
		chokeTimes[9] = 106;
		chokeTimes[10] = 110;
		chokeTimes[11] = 130;
		chokeTimes[12] = 132;
		chokeTimes[13] = 136;
		chokeTimes[14] = 138;

		chokeTimes[15] = 141;
		chokeTimes[16] = 145;
		chokeTimes[17] = 147;
		chokeTimes[18] = 148;
		chokeTimes[19] = 149;
		chokeTimes[20] = 150;
		chokeTimes[21] = 153;
		chokeTimes[22] = 159;
	
		chokeTimes[23] = 160;
		chokeTimes[24] = 163;
		chokeTimes[25] = 164;
		chokeTimes[26] = 165;
		chokeTimes[27] = 166;
		
		for (int i = 0; i < chokeTimes.Length; i++) {
			if (i % 2 == 0) {
				StartCoroutine(CoStartGuitar(chokeTimes[i]));
			} else {
				StartCoroutine(CoStopGuitar(chokeTimes[i]));
			}
		}
		
		// At 168, two seconds after the last stop at 166, both play and stop are cleared and
		// dropHand is set; no method here clears dropHand.
		StartCoroutine(CoDropHand(168));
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
