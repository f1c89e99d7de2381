/*
 * Drives the flute player's Animator on a schedule counted from Start. The flute goes up at 90 s,
 * fingering turns on and off at twelve times from 91 s, and the flute goes down at 250 s.
 */
using System.Collections;
using UnityEngine;

public class HopeMichelle : MonoBehaviour
{
    private const int MY_BASE_TIME = 91;
    /// <summary>
    /// One second before the first fingering cue at 91 s.
    /// </summary>
    private const int RAISE_FLUTE_TIME = MY_BASE_TIME - 1;
    /// <summary>
    /// 91 + 159 = 250 s, after the last fingering stop at 91 + 146 = 237 s.
    /// </summary>
    private const int LOWER_FLUTE_TIME = HopeMichelle.MY_BASE_TIME + 159;
    private Animator animator;
    private int[] fluteTimes;
	
    void Start()
    {
        animator = GetComponent<Animator>();
		
        fluteTimes = new int[12];
        fluteTimes[0] = HopeMichelle.MY_BASE_TIME;
        fluteTimes[1] = HopeMichelle.MY_BASE_TIME + 8;
        fluteTimes[2] = HopeMichelle.MY_BASE_TIME + 16;
        fluteTimes[3] = HopeMichelle.MY_BASE_TIME + 26;
        fluteTimes[4] = HopeMichelle.MY_BASE_TIME + 30;
        fluteTimes[5] = HopeMichelle.MY_BASE_TIME + 51;
        fluteTimes[6] = HopeMichelle.MY_BASE_TIME + 66;
        fluteTimes[7] = HopeMichelle.MY_BASE_TIME + 82;
        fluteTimes[8] = HopeMichelle.MY_BASE_TIME + 84;
        fluteTimes[9] = HopeMichelle.MY_BASE_TIME + 105;
        fluteTimes[10] = HopeMichelle.MY_BASE_TIME + 134;
        fluteTimes[11] = HopeMichelle.MY_BASE_TIME + 146;
		
        StartCoroutine(CoRaiseFlute(HopeMichelle.RAISE_FLUTE_TIME));

        for (int i = 0; i < fluteTimes.Length; i++)
        {
            // Even indices start fingering and odd ones stop it, so entries pair up as 91/99 s,
            // then 107/117 s and so on; an even length keeps the last cue a stop.
            if (i % 2 == 0)
            {
                StartCoroutine(CoStartFingering(fluteTimes[i]));			
            }
            else
            {
                StartCoroutine(CoStopFingering(fluteTimes[i]));			
            }
        }
		
        StartCoroutine(CoLowerFlute(HopeMichelle.LOWER_FLUTE_TIME));		
    }

    private IEnumerator CoRaiseFlute(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("fluteUp", true);
    }

    /// <summary>
    /// Each fingering cue also clears fluteDown, so a late cue cannot leave both the flute-down and
    /// fingering states set.
    /// </summary>
    private IEnumerator CoStartFingering(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("startFingering", true);
        animator.SetBool("stopFingering", false);
        animator.SetBool("fluteDown", false);
    }

    private IEnumerator CoStopFingering(int when)
    {
        yield return new WaitForSeconds(when);

        animator.SetBool("stopFingering", true);
        animator.SetBool("startFingering", false);
        animator.SetBool("fluteDown", false);
    }

    private IEnumerator CoLowerFlute(int when)
    {
        yield return new WaitForSeconds(when);

        // Both fingering bools are cleared, so only fluteDown drives the animation from here.
        animator.SetBool("fluteDown", true);
        animator.SetBool("startFingering", false);
        animator.SetBool("stopFingering", false);
    }
}
