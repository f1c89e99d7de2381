/*
 * Pushes upward, every physics step, any rigidbody staying inside this trigger.
 */
using UnityEngine;


public class Bounce : MonoBehaviour {

	void OnTriggerStay(Collider other)
	{
	    other.rigidbody.AddForce(Vector3.up, ForceMode.Acceleration);
	} 
}
