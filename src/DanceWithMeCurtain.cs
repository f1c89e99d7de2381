using UnityEngine;

public class DanceWithMeCurtain : MonoBehaviour
{
	//--------------------
    // PRIVATE CONSTANTS
	//--------------------
	private const float BOTTOM_CURTAIN_POS = 2.740318f;
	
	/// <summary>
	/// Set only by LowerCurtain. Nothing happens until something calls it.
	/// </summary>
	private bool startCurtainLower;
		
	//	**************************
	//	PUBLIC METHODS
	//	**************************	
	public void LowerCurtain()
	{
		startCurtainLower = true;
	}
	
	//	**************************
	//	MONOBEHAVIOR METHODS
	//	**************************		
	
	// Start is called by the framework automatically
    void Start()
    {
	   startCurtainLower 	= false;
    }
	
	// Update is called once per frame
	void Update () 
	{			
		if(startCurtainLower)
		{
			// Moves down 1 unit per second.
			transform.Translate(0.0f, -Time.deltaTime, 0.0f);
			// This stops on local y, so parent movement doesn't shift the stop point.
			if(transform.localPosition.y <= BOTTOM_CURTAIN_POS)
			{
				startCurtainLower = false;
			}		
		}
	}	

}
