/*
 * Pushes every rigidbody inside this trigger upward on each physics step it stays there.
 */
using UnityEngine;

public class HoverLight : MonoBehaviour {
    public float force;

    // Use this for initialization
    void Start() {
        // Start overwrites any value set in the inspector with 0.9.
        force = 0.9f;
    }

    void OnTriggerStay(Collider other) {
        // Acceleration mode ignores mass, so every body gets the same upward push.
        other.rigidbody.AddForce(Vector3.up * force, ForceMode.Acceleration);
    }
}
