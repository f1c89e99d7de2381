/*
 * Drives the guitarist's Animator on a schedule counted from Start. It plays from 0 to 148 s,
 * plays again from 149 to 150 s, and then drops the hand at 159 s.
 */
using System.Collections;
using UnityEngine;

public class HopeGarnono : MonoBehaviour
{
    private const int MY_BASE_TIME = 0;	
    private Animator animator;
	
    void Start()
    {
        animator = GetComponent<Animator>();	

        StartCoroutine(CoStartGuitar(0));
        // 148 s is the same second as DanceWithMeScript's START_SECOND_SOLO_TIME.
        StartCoroutine(CoStopGuitar(148));

        StartCoroutine(CoStartGuitar(149));
        StartCoroutine(CoStopGuitar(150));
		
        StartCoroutine(CoDropHand(159));
		
    }

    private IEnumerator CoStartGuitar(int when)
    {
        yield return new WaitForSeconds(when);

        // Each cue sets all four bools, raiseHand included, so only the one it names stays true.
        animator.SetBool("stop", false);
        animator.SetBool("dropHand", false);
        animator.SetBool("raiseHand", false);		
        animator.SetBool("play", true);
    }

    private IEnumerator CoStopGuitar(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("play", false);
        animator.SetBool("dropHand", false);
        animator.SetBool("raiseHand", false);
        animator.SetBool("stop", true);
    }

    private IEnumerator CoDropHand(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("play", false);
        animator.SetBool("stop", false);
        animator.SetBool("raiseHand", false);		
        animator.SetBool("dropHand", true);
    }



}
