/*
 * Drives the conga player's Animator on a schedule counted from Start, playing from 91 s until it
 * stops at 241 s.
 */
using System.Collections;
using UnityEngine;

public class HopeCarl : MonoBehaviour
{
    private const int MY_BASE_TIME = 91;
    private const int STOP_TIME = 241;
    private Animator animator;
	
    void Start()
    {
        animator = GetComponent<Animator>();	

        StartCoroutine(CoStartCongas(HopeCarl.MY_BASE_TIME));
        StartCoroutine(CoStopCongas(HopeCarl.STOP_TIME));
		
    }

    private IEnumerator CoStartCongas(int when)
    {
        yield return new WaitForSeconds(when);

        // play and stop are set opposite at each cue, so exactly one is true afterward.
        animator.SetBool("play", true);
        animator.SetBool("stop", false);
    }

    private IEnumerator CoStopCongas(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("stop", true);
        animator.SetBool("play", false);
    }

}
