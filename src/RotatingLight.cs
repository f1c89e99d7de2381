/*
 * Orbits the light about a vertical axis at 45 degrees per second, one full turn every 8 seconds,
 * through the root podium's x, the backdrop light's y and z 0.
 */
using UnityEngine;

public class RotatingLight : MonoBehaviour {

  private Vector3 rotPoint;

  void Start() {
    GameObject rootPodiumPrefab = GameObject.FindGameObjectWithTag("RootPodiumPrefab");
    rotPoint = Vector3.zero;
    rotPoint.x = rootPodiumPrefab.transform.position.x;

    GameObject backdropLightPrefab = GameObject.FindGameObjectWithTag("BackdropLight");
    rotPoint.y = backdropLightPrefab.transform.position.y;
  }

  void Update() {
    transform.RotateAround(rotPoint, Vector3.up, 45 * Time.deltaTime);
  }
}
