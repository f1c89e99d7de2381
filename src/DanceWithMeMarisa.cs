/*
 * Keeps a keyboard animation playing from the moment the component starts until 352 seconds, when
 * it sets stop and clears play.
 */
using UnityEngine;
using System.Collections;

public class DanceWithMeMarisa : MonoBehaviour 
{
    private const int MY_BASE_TIME = 0;
    /// <summary>
    /// Seconds after Start at which the keyboard stops.
    /// </summary>
    private const int STOP_TIME = 352;

	Animator	animator;

	void Start () {
		animator = GetComponent<Animator>();	
		StartCoroutine(CoStartKeyboard(MY_BASE_TIME));
		StartCoroutine(CoStopKeyboard(STOP_TIME));
	}

	IEnumerator CoStartKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("play", true);
		animator.SetBool("stop", false);
	}

	IEnumerator CoStopKeyboard(int when) {
		yield return new WaitForSeconds(when);
		animator.SetBool("stop", true);	
		animator.SetBool("play", false);
	}
}
