using UnityEngine;
using System.Collections;

public class Audience : MonoBehaviour
{
	public AudioClip cheersClip;
	
    // Start is called by the framework automatically
    void Start()
    {
		// Crowd cheers begin 19 s after this object starts.
		StartCoroutine( CoStartCrowdCheers(19) );
    }
	
	IEnumerator CoStartCrowdCheers(int when)
	{
		yield return new WaitForSeconds(when);
		audio.PlayOneShot(cheersClip);
	}	

}
