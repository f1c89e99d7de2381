using UnityEngine;
using System.Collections;

public class Curtain : MonoBehaviour
{
	//--------------------
    // PRIVATE CONSTANTS
	//--------------------
	private const float BOTTOM_CURTAIN_POS = 2.740318f;
	
	/// <summary>
	/// Only the rise is used here. LowerCurtain does nothing.
	/// </summary>
	private bool startCurtainRise, startCurtainLower;
		
	//	**************************
	//	PUBLIC METHODS
	//	**************************	
	public void LowerCurtain()
	{
		;
	}
	
	//	**************************
	//	MONOBEHAVIOR METHODS
	//	**************************		
	
	// Start is called by the framework automatically
    void Start()
    {
       startCurtainRise 	= false;
	   startCurtainLower 	= false;
	   
	   // The curtain rises from 18 s.
	   StartCoroutine( CoStartCurtainRise(18) );
    }
	
	IEnumerator CoStartCurtainRise(int when)
	{
		yield return new WaitForSeconds(when);
		startCurtainRise = true;
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(startCurtainRise)
		{
			// Moves up 1 unit per second of scaled time.
			transform.Translate(0.0f, Time.deltaTime, 0.0f);
			// This stops on world y, so overshoot is at most one frame's step.
			if(transform.position.y >= 10.0f)
			{
				startCurtainRise = false;
			}			
		}
	}	

}
