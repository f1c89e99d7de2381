/*
 * Plays the outro camera's animation when StartOutro arrives, fades the screen at 10 s and loads
 * the space level at 13 s; StartOutroNow loads that level at once. Start only sets the fader's
 * duration.
 */
using System.Collections;
using UnityEngine;

public class DwmOutroCamera : MonoBehaviour
{
    private const int CAMERA_FADE_OUT_TIME = 10;
    private const int EXIT_TIME = 13;
    public GameObject screenFaderPrefabInstance;
    private ScreenFader fader;

    public void StartOutro()
    {
        Animation anim = GetComponent<Animation>();
        anim.Play();
		
        StartCoroutine(CoStartCameraFadeOut(DwmOutroCamera.CAMERA_FADE_OUT_TIME));
        StartCoroutine(CoStartExit(DwmOutroCamera.EXIT_TIME));
    }	

    public void StartOutroNow()
    {
        Application.LoadLevel(Config.SPACE_LEVEL);
    }

    private IEnumerator CoStartCameraFadeOut(int when)
    {
        yield return new WaitForSeconds(when);
		
        // The fader is fetched again here, so the fade works even if StartOutro arrives before
        // Start, as when the camera is activated and messaged in the same call.
        fader = screenFaderPrefabInstance.GetComponent<ScreenFader>(); 
        fader.FadeOut();
    }	

    private IEnumerator CoStartExit(int when)
    {
        yield return new WaitForSeconds(when);
		
        Application.LoadLevel(Config.SPACE_LEVEL);
    }


    void Start()
    {
        fader = screenFaderPrefabInstance.GetComponent<ScreenFader>(); 
        fader.duration = 5;
    }
}
