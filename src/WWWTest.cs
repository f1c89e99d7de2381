/*
 * Sends one web request when the scene starts. When it succeeds, the response text is written to a
 * local file.
 */
using UnityEngine;
using System.IO;

public class WWWTest : MonoBehaviour
{
    const string URL = "http://127.0.0.1/weirdmethods/index.php?r=images/index";

	void Start ()
    {
        RequestPrayers(URL, 0);
	}

    void RequestPrayers(string url, int delay)
    {
        WWW w = new WWW(url);
        StartCoroutine(CoWaitForPrayers(w));
    }

    System.Collections.IEnumerator CoWaitForPrayers(WWW www)
    {
        // Yielding the WWW object holds the coroutine until the download finishes, whether it
        // succeeds or fails.
        yield return www;
        if (www.error == null && www.isDone)
        {
            using (StreamWriter outfile = new StreamWriter(@"C:\tmp\data.txt"))
            {
                outfile.Write(www.text);
            }
        }
    }

	void Update ()
    {
	}
}
