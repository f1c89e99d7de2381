using UnityEngine;
using System.Collections;

public class SpotlightScript : MonoBehaviour
{
	//	**************************
	//	MONOBEHAVIOR METHODS
	//	**************************		
	
	// Start is called by the framework automatically
    void Start()
    {	  
	   // The spotlight switches off 19 s in, the same moment the crowd cheers start.
	   StartCoroutine( CoTurnOffLight(19) );
    }
	
    IEnumerator CoTurnOffLight(int when)
    {	  
	   yield return new WaitForSeconds(when);
	   // Deactivating the object also stops this component.
	   gameObject.SetActive(false);
    }

}
