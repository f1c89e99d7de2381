/*
 * Runs a timed closing scene. Start fades the screen in, sets up invisible white text and launches
 * coroutines that each wait a fixed number of seconds from Start. In turn they start the song,
 * fade in the text, swap the intro camera for the center camera, stop camera switching, play
 * applause, fade out and load the next level. From the melody time, SwitchCameras picks one of
 * four cameras every ten seconds. DeativateAllCameras and ReactivateLastKnownCamera let outside
 * code suspend the cameras, and while userBrowsing is set the coroutines skip their camera, fade
 * and level-load steps.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class ThankYouScript : MonoBehaviour 
{
	public GameObject introCameraPrefab;
	public GameObject centerCameraPrefab;
	public GameObject leftCameraPrefab;
	public GameObject rightCameraPrefab;
	public GameObject audienceCameraPrefab;
	public GameObject screenFaderPrefabInstance;
	
	public AudioClip thankYouSong;
	public AudioClip applause;
	
	/// <summary>
	/// Seconds between random camera changes once switching has begun.
	/// </summary>
	private const float SWITCH_CAMERA_REPEAT_RATE = 10.0f;

	// times (in seconds)
	private const int START_TIME = 4; // from 0:00
	public const int START_THANKYOU_TIME = 4;  // music - note that this is actually START_TIME
	private const int START_FADE_IN_TEXT_TIME = 7; // from 0:00
	private const int TURN_OFF_INTRO_CAMERA_TIME = 86; // from 0:00
	public const int START_MELODY_TIME = 93; // music

	private const int START_OUTRO_TIME = 306; // music
	public const int START_APPLAUSE_TIME = 326; // music

	private const int FADE_OUT_CAMERA = 328;		// music

	/// <summary>
	/// Also compared with elapsed time in ReactivateLastKnownCamera, so a restore after this point
	/// ends the level instead of showing a camera.
	/// </summary>
	public const int END_TIME = 332; // music

	/// <summary>
	/// Set in Start, in the same frame the coroutines begin, so Time.time minus this matches the
	/// coroutine delays.
	/// </summary>
	private float startTime;

	private ScreenFader fader;
	
	private bool userBrowsing;
	Camera currentActiveCamera;
	Camera lastKnownCamera;

	private Animator centerCamAnim;
	
	private GameObject garnonoPickingGuitar;
	
	private GUIText guiText;
	private Color guiColor;
	
	private TextFadeInOut textFader;
	private bool doFadeInText;
	private bool finishedFadingText;
	/// <summary>
	/// Index of the last camera SwitchCameras chose. It starts at -1, so the first pick is never
	/// shifted.
	/// </summary>
	private int prevWhichCam;
	
	public Camera GetActiveCamera()
	{
		return currentActiveCamera;
	}
	
	/// <summary>
	/// Sets userBrowsing, so each timed coroutine that runs before ReactivateLastKnownCamera clears
	/// it skips its camera, fade or level-load step.
	/// </summary>
	public void DeativateAllCameras()
	{
		CancelInvoke("SwitchCameras");
		lastKnownCamera = currentActiveCamera;
		
		introCameraPrefab.SetActive(false);
		centerCameraPrefab.SetActive(false);
		leftCameraPrefab.SetActive(false);
		rightCameraPrefab.SetActive(false);
		audienceCameraPrefab.SetActive(false);
		
		currentActiveCamera = null;
		userBrowsing = true;
		
	}
	
	public void ReactivateLastKnownCamera()
	{
		// The scheduled CoEndLevel skipped loading while browsing, so loading is started here with
		// no delay once userBrowsing is cleared.
		if(Time.time - startTime >= END_TIME)
		{
			userBrowsing = false;
			StartCoroutine(CoEndLevel(0));
			return;
		}
		
		if(lastKnownCamera != null)
		{
			// A tag outside these four activates nothing, but that camera still becomes
			// currentActiveCamera.
			string whichCamera = lastKnownCamera.tag;
			if(whichCamera.Equals("CenterCamera"))
			{
				centerCameraPrefab.SetActive(true);
			}
			else if(whichCamera.Equals("AudienceCamera"))
			{
				audienceCameraPrefab.SetActive(true);
			}
			else if(whichCamera.Equals("LeftCamera"))
			{
				leftCameraPrefab.SetActive(true);
			}
			else if(whichCamera.Equals("RightCamera"))
			{
				rightCameraPrefab.SetActive(true);
			}
		}
		else
		{
			// With no remembered camera the center camera is used, but it is not activated here;
			// the next SwitchCameras call picks and activates one.
			lastKnownCamera = centerCameraPrefab.camera;
		}
		
		userBrowsing = false;
		currentActiveCamera = lastKnownCamera;
		
		// Switching resumes only while it runs, from the melody until the outro.
		float elapsed = Time.time - startTime;
		if(elapsed < START_OUTRO_TIME)
		{
			// Example: at 50 seconds elapsed the first switch waits 43 seconds, landing on the
			// melody time of 93. At 150 seconds Max gives 0, so switching resumes at once and then
			// repeats every 10 seconds.
			InvokeRepeating("SwitchCameras", Mathf.Max(0.0f, START_MELODY_TIME - elapsed), SWITCH_CAMERA_REPEAT_RATE);
		}
	}
	
	void Start()
	{
		userBrowsing = false;
		// setting default text
		guiText = GetComponentInChildren<GUIText>();
		guiColor = guiText.color;
		// White with zero alpha keeps the text invisible until the fade raises its alpha.
		guiColor.a = 0;
		guiColor.r = 1;
		guiColor.g = 1;
		guiColor.b = 1;
		guiText.text = "Thank You";
		guiText.color = guiColor;
		textFader = new TextFadeInOut(guiText);
		doFadeInText = false;
		finishedFadingText = false;
		
		fader = screenFaderPrefabInstance.GetComponent<ScreenFader>();
		fader.duration = 5;
		fader.FadeIn();
		
		garnonoPickingGuitar = GameObject.FindGameObjectWithTag("Garnono");
		sceneState = SceneState.START_ST;
		
		ScreenHelper.SetAutoRotation();
		StartCoroutine(CoStartSong(START_TIME));
		StartCoroutine(CoStartFadeInText(START_FADE_IN_TEXT_TIME));
		StartCoroutine(CoStopIntroCamera(TURN_OFF_INTRO_CAMERA_TIME));
		StartCoroutine(CoOutro(START_OUTRO_TIME));
		StartCoroutine(CoApplause(START_APPLAUSE_TIME));
		StartCoroutine(CoFadeOutCamera(FADE_OUT_CAMERA));
		StartCoroutine(CoEndLevel(END_TIME));
		startTime = Time.time;
		
		prevWhichCam = -1;
		InvokeRepeating("SwitchCameras", START_MELODY_TIME, SWITCH_CAMERA_REPEAT_RATE); // after 93 seconds start switching cameras every 10
	}

	IEnumerator CoStartSong(int when)
	{
		yield return new WaitForSeconds(when);
		sceneState = SceneState.START_THANKYOU_ST;		
	}
	
	IEnumerator CoStartFadeInText(int duration)
	{
		yield return new WaitForSeconds(duration);
		doFadeInText = true;
		finishedFadingText = false;
		textFader.ResetAlpha(0.0f);
	}
	
	IEnumerator CoStopIntroCamera(int when)
	{
		yield return new WaitForSeconds(when);
		// While browsing, the center camera is left off, but the intro camera is still disabled.
		if(!userBrowsing)
		{
			centerCameraPrefab.SetActive(true);
			currentActiveCamera = centerCameraPrefab.GetComponentInChildren<Camera>();
		}
		introCameraPrefab.SetActive(false);		
	}

	IEnumerator CoOutro(int when)
	{
		yield return new WaitForSeconds(when);
		CancelInvoke("SwitchCameras");
		
		if(!userBrowsing)
		{
			centerCameraPrefab.SetActive(true);
			centerCamAnim = centerCameraPrefab.GetComponentInChildren<Animator>();
			
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
		}
	
		// From the outro onward GetActiveCamera returns null.
		currentActiveCamera = null;
	}
	
	IEnumerator CoApplause(int when)
	{
		yield return new WaitForSeconds(when);
		currentActiveCamera = null;
		audio.PlayOneShot(applause);
	}
	
	IEnumerator CoFadeOutCamera(int when)
	{
		yield return new WaitForSeconds(when);
		
		if(!userBrowsing)
		{
			fader.FadeOut();
		}
	}
	
	IEnumerator CoEndLevel(int when)
	{
		yield return new WaitForSeconds(when);
		
		if(!userBrowsing)
		{
			Config.Instance.LoadNextLevel();
		}
	}
	
	void SwitchCameras()
	{
		// The integer overload excludes the upper bound, giving 0 to 3.
		int whichCam = UnityEngine.Random.Range(0,4);

		if(whichCam == prevWhichCam)
		{
			// This keeps two switches in a row from showing the same camera. For example, previous
			// 3 and a draw of 3 gives (3 + 1) % 4 = 0.
			whichCam = (whichCam + 1)%4;
		}
		
		prevWhichCam = whichCam;
		
		if(whichCam == 0)
		{
			centerCameraPrefab.SetActive(true);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = centerCameraPrefab.GetComponentInChildren<Camera>();
		}
		else if(whichCam == 1)
		{
			leftCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = leftCameraPrefab.GetComponentInChildren<Camera>();
		}
		else if(whichCam == 2)
		{
			rightCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = rightCameraPrefab.GetComponentInChildren<Camera>();
		}
		else if(whichCam == 3)
		{
			audienceCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			currentActiveCamera = audienceCameraPrefab.GetComponentInChildren<Camera>();
		}
	}

#region Play State

    enum SceneState
    {
        START_ST,
        WAIT_FOR_PLAY_ST,
        START_THANKYOU_ST,
        PLAYING_THANKYOU_ST,
    }
    private SceneState sceneState = SceneState.START_ST;

#endregion

	/// <summary>
	/// Once the text fade reports done, Update does nothing further.
	/// </summary>
	void Update()
	{
		if(finishedFadingText)
		{
			return;
		}
		
		if(sceneState == SceneState.PLAYING_THANKYOU_ST)
		{
			if(doFadeInText)
			{
				// Render(5) returns true when the fade is complete, which stops all later Update
				// work.
				finishedFadingText = textFader.Render(5);
			}
			return;
		}
		if(sceneState == SceneState.START_THANKYOU_ST)
		{
			// CoStartSong sets START_THANKYOU_ST, and the state moves straight to PLAYING, so the
			// song plays once.
			audio.PlayOneShot(thankYouSong);
			sceneState = SceneState.PLAYING_THANKYOU_ST;
		}
	}

}
