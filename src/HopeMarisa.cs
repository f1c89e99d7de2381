/*
 * Drives the keyboard player's Animator from Start, playing from 0 s and stopping at 249 s. play
 * and stop are set opposite, so only one is true.
 */
using System.Collections;
using UnityEngine;

public class HopeMarisa : MonoBehaviour
{
    private Animator animator;
	
    void Start()
    {
        animator = GetComponent<Animator>();	

        StartCoroutine(CoStartKeyboard(0));
        StartCoroutine(CoStopKeyboard(249));
    }

    private IEnumerator CoStartKeyboard(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("play", true);
        animator.SetBool("stop", false);
    }

    private IEnumerator CoStopKeyboard(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("stop", true);
        animator.SetBool("play", false);
    }


}
