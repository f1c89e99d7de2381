using UnityEngine;

public class DwmTest : MonoBehaviour
{
    public GameObject go;

	// Use this for initialization
	void Start ()
    {
        // Enables go one second after this component starts. go must be assigned.
        StartCoroutine(CoStartCamera(1));
	}

    System.Collections.IEnumerator CoStartCamera(int when)
    {
        yield return new WaitForSeconds(when);
        go.SetActive(true);
    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
