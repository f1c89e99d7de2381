/*
 * Moves the object each frame to an x and y taken from Perlin noise sampled along time, so it
 * drifts smoothly within about 0 to 6 units on each axis while z stays fixed.
 */
using UnityEngine;

public class MenuCameraMovement : MonoBehaviour {
	
	public float widthScale;
	
	public float xScale;
	
	public float heightScale;
	
	public float yScale;
	
	private float prevTimeMs, currTimeMs, diff;
	
	private int neg;
			
	// Use this for initialization
	void Start () {
		// Start overwrites any scale values set in the inspector.
		widthScale = 6f;
		xScale = 0.2f;
		heightScale = 6f;
		yScale = 0.2f;
		prevTimeMs = currTimeMs = Time.time * 1000f;
	}
	
	// Update is called once per frame
	void Update () {
		float height = heightScale * Mathf.PerlinNoise(Time.time * xScale, 0f);
		float width = widthScale * Mathf.PerlinNoise(0f, Time.time * yScale);
		Vector3 pos = transform.position;
		pos.x = width;
		pos.y = height;
		transform.position = pos;
		prevTimeMs = currTimeMs;
	}
}
