/*
 * Runs one timed performance scene. Start schedules coroutines at fixed offsets in seconds for the
 * title captions, the song, the cut from the intro camera to the center camera, the outro, the
 * applause and the end of the level. It also sets up a repeating random cut between four camera
 * rigs. Update runs the caption state machine each frame, fading two captions in and out before
 * the song is played once. DeativateAllCameras and ReactivateLastKnownCamera let other code pause
 * the show for free browsing, and the userBrowsing flag they set keeps the outro, the applause
 * fade and the level change from touching the cameras or leaving the scene while browsing.
 */
using UnityEngine;
using System.Collections;

public class ArcJourneyScript : MonoBehaviour
{
	public GameObject introCameraPrefab;
	public GameObject centerCameraPrefab;
	public GameObject leftCameraPrefab;
	public GameObject rightCameraPrefab;
	public GameObject audienceCameraPrefab;

	public GameObject screenFaderPrefabInstance;
	public AudioClip arcJourneySong;
	public AudioClip applause;

    /// <summary>
    /// Seconds between random cuts once SwitchCameras starts repeating, 40 seconds in.
    /// </summary>
    private const float SWITCH_CAMERA_REPEAT_RATE = 15.0f;

    /// <summary>
    /// The cue times below are whole seconds after Start and are used as WaitForSeconds delays.
    /// END_TIME is also compared with Time.time minus startTime in ReactivateLastKnownCamera.
    /// </summary>
    private const int START_TIME = 3;
    private const int START_ARC_JOURNEY_TIME = 18;
    public const int START_SWITCH_CENTER_CAMERA_TIME = 21;
    private const int START_OUTRO_TIME = 90;
    private const int START_APPLAUSE_TIME = 128;
    private const int END_TIME = 134;

    /// <summary>
    /// Time.time at the end of Start, the zero point for the elapsed-time checks made when cameras
    /// are reactivated.
    /// </summary>
    private float startTime;
    private bool alreadySet = false;

	private GUIText guiText;
    private Color guiColor;
	private TextFade textFade;
	private bool startFadeIn = false;
	private bool startFadeOut = false;
	private bool doneFadingIn = false;
	private bool doneFadingOut = false;

    private ScreenFader fader;
	/// <summary>
	/// True while other code has switched off the show cameras. The coroutines that would change
	/// cameras, fade the screen or load the next level check it first.
	/// </summary>
	private bool userBrowsing;

	/// <summary>
	/// Index of the camera picked last by SwitchCameras.
	/// </summary>
	private int prevWhichCam;
	private Camera currentActiveCamera;
	/// <summary>
	/// The camera that was active when DeativateAllCameras ran, restored by
	/// ReactivateLastKnownCamera.
	/// </summary>
	private Camera lastKnownCamera;

	/// <summary>
	/// Steps taken by Update: fade the first caption in and out, then the second, then wait.
	/// START_ARC_JOURNEY_ST is set by a coroutine at 18 s whatever the caption state; Update then
	/// plays the song once and moves to the last state, where it does nothing.
	/// </summary>
	enum IntroState {
		START_ST,
		FADEIN_PRESENTS_ST,
		FADEOUT_PRESENTS_ST,
		FADEIN_PRELUDE_ST,
		FADEOUT_PRELUDE_ST,
		WAIT_FOR_PLAY_ST,
		START_ARC_JOURNEY_ST,
		PLAYING_ARC_JOURNEY_ST
	};
	
	private IntroState introState;

	public Camera GetActiveCamera()
	{
		return currentActiveCamera;
	}

	/// <summary>
	/// Cancels the repeating cuts and turns off all four show rigs, remembering the active camera.
	/// The intro camera is left as it is, and GetActiveCamera returns null until the cameras are
	/// reactivated.
	/// </summary>
	public void DeativateAllCameras() 
	{
		CancelInvoke("SwitchCameras");
		lastKnownCamera = currentActiveCamera;
		centerCameraPrefab.SetActive(false);
		leftCameraPrefab.SetActive(false);
		rightCameraPrefab.SetActive(false);
		audienceCameraPrefab.SetActive(false);
		currentActiveCamera = null;
		userBrowsing = true;
	}

	public void ReactivateLastKnownCamera()
	{
		// If userBrowsing was true when the scheduled end ran, the level was not loaded. Clearing
		// the flag before starting CoEndLevel(0) lets the zero-delay end load the next level.
		if (Time.time - startTime >= END_TIME) {
			userBrowsing = false;  // note the order of setting this is important
			StartCoroutine(CoEndLevel(0));
		} else {
			// Re-enables the rig whose tag matches the remembered camera. A tag that is none of
			// the four leaves every rig off, but that camera still becomes the active one below.
			if (lastKnownCamera != null) {
				string lastKnownCamTag = lastKnownCamera.tag;
				if (lastKnownCamTag.Equals("CenterCamera")) {
					centerCameraPrefab.SetActive(true);
				} else if (lastKnownCamTag.Equals("AudienceCamera")) {
					audienceCameraPrefab.SetActive(true);
				} else if (lastKnownCamTag.Equals("LeftCamera")) {
					leftCameraPrefab.SetActive(true);
				} else if (lastKnownCamTag.Equals("RightCamera")) {
					rightCameraPrefab.SetActive(true);
				}
			} else {
				// With no remembered camera, the center rig's camera component is used.
				lastKnownCamera = centerCameraPrefab.camera;
			}
			
			userBrowsing = false;  // note the order of setting this is important
			currentActiveCamera = lastKnownCamera;
			// Cuts resume only while they run, from the first cut at 40 s until the outro.
			float elapsed = Time.time - startTime;
			if (elapsed < START_OUTRO_TIME) {
				// Example: reactivating at 55 s gives a delay of max(0, 40 - 55) = 0, so a cut
				// happens at once and then every 15 s. Reactivating at 30 s makes the first cut
				// wait 10 s.
				InvokeRepeating("SwitchCameras", Mathf.Max(0.0f, 40.0f - elapsed), SWITCH_CAMERA_REPEAT_RATE);
			}
		}
	}
	
	/// <summary>
	/// Resets the flags, starts the screen fade-in, prepares the hidden first caption and schedules
	/// every timed cue. startTime is read after the coroutines start, but in the same frame, so
	/// Time.time is the same value they start from.
	/// </summary>
	void Start () {
		this.alreadySet = false;
		this.startFadeIn = false;
		this.startFadeOut = false;
		this.doneFadingIn = false;
		this.doneFadingOut = false;
		this.userBrowsing = false;

		this.fader = screenFaderPrefabInstance.GetComponent <ScreenFader>();
		// Set before FadeIn because the fade rate is worked out from duration when the fade
		// starts.
		this.fader.duration = 5;
        this.fader.FadeIn();
		
		this.guiText = GetComponentInChildren<GUIText>();
		guiColor = guiText.color;
		// The caption starts fully transparent, so nothing shows until the fade-in at START_TIME.
		guiColor.a = 0.0f;
		guiText.text = "Presenting";
		guiText.color = guiColor;
		introState = IntroState.START_ST;
		textFade = new TextFade(guiText, 1.0f);
		ScreenHelper.SetAutoRotation();
		StartCoroutine(CoStartFadeInText(START_TIME));
		StartCoroutine(CoStartArcJourney(START_ARC_JOURNEY_TIME));
		StartCoroutine(CoSwitchToCenterCamera(START_SWITCH_CENTER_CAMERA_TIME));
        StartCoroutine(CoOutro(START_OUTRO_TIME));
        StartCoroutine(CoApplause(START_APPLAUSE_TIME));
        StartCoroutine(CoEndLevel(END_TIME));

        this.startTime = Time.time;

        // -1 matches no index from Random.Range(0, 4), so the first cut is never nudged.
        this.prevWhichCam = -1;
		// The first random cut comes 40 s in, after the intro camera has handed over to the center
		// camera at 21 s.
		InvokeRepeating("SwitchCameras", 40.0f, SWITCH_CAMERA_REPEAT_RATE);
	}

	/// <summary>
	/// The parameter is a delay. After it, the state machine enters the first caption fade with the
	/// alpha reset to zero.
	/// </summary>
	IEnumerator CoStartFadeInText(int duration) {
		yield return new WaitForSeconds(duration);
		startFadeIn = true;
		introState = IntroState.FADEIN_PRESENTS_ST;		
		textFade.ResetAlpha(0.0f);
	}

	IEnumerator CoStartArcJourney(int when) {
		yield return new WaitForSeconds(when);
		introState = IntroState.START_ARC_JOURNEY_ST;
	}

	/// <summary>
	/// Hands over from the intro camera to the center rig; the rig's Camera is taken from its
	/// children.
	/// </summary>
	IEnumerator CoSwitchToCenterCamera(int when) {
		yield return new WaitForSeconds(when);
		introCameraPrefab.SetActive(false);
		centerCameraPrefab.SetActive(true);
		currentActiveCamera = centerCameraPrefab.GetComponentInChildren<Camera>();
	}

    /// <summary>
    /// At the outro the cuts stop. Unless the user is browsing, only the center rig stays on, and
    /// the active camera is cleared either way.
    /// </summary>
    IEnumerator CoOutro(int when) {
        yield return new WaitForSeconds(when);
		CancelInvoke("SwitchCameras");
		if (!userBrowsing) {
			centerCameraPrefab.SetActive(true);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
		}
		currentActiveCamera = null;
    }

    /// <summary>
    /// The applause plays even while browsing; only the screen fade-out is skipped.
    /// </summary>
    IEnumerator CoApplause(int when) {
        yield return new WaitForSeconds(when);
		currentActiveCamera = null;
		audio.PlayOneShot(applause);
		if (!userBrowsing) {
			fader.FadeOut();
		}
    }

    /// <summary>
    /// Loads the next level after the delay only if nobody is browsing. For the browsing case,
    /// ReactivateLastKnownCamera starts it again with no delay.
    /// </summary>
    IEnumerator CoEndLevel(int when) {
        yield return new WaitForSeconds(when);
		if (!userBrowsing) {
        	Config.Instance.LoadNextLevel();
		}
    }

	void SwitchCameras()
	{
		// The int form of Random.Range excludes 4, giving 0 to 3. A repeat of the last pick moves
		// on to the next index, wrapping 3 to 0, so two cuts in a row never show the same camera.
		// Example: previous 3, roll 3, result 0.
		int whichCam = Random.Range(0,4);
		if (whichCam == prevWhichCam) {
			whichCam = (whichCam + 1) % 4;
		}
		prevWhichCam = whichCam;

		// 0 is center, 1 left, 2 right and 3 audience. Each branch turns on one rig, turns off the
		// other three and records that rig's Camera.
		if (whichCam == 0) {
			centerCameraPrefab.SetActive(true);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = centerCameraPrefab.GetComponentInChildren<Camera>();
		} else if (whichCam == 1) {
			leftCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = leftCameraPrefab.GetComponentInChildren<Camera>();
		} else if (whichCam == 2) {
			rightCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = rightCameraPrefab.GetComponentInChildren<Camera>();
		} else if (whichCam == 3) {
			audienceCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			currentActiveCamera = audienceCameraPrefab.GetComponentInChildren<Camera>();
		}

	}
	
	void Update () {
		if (introState == IntroState.PLAYING_ARC_JOURNEY_ST) {
			return;
		}
		// Runs once when the coroutine flags the song start; moving to the next state keeps
		// PlayOneShot from repeating.
		if (introState == IntroState.START_ARC_JOURNEY_ST) {
			audio.PlayOneShot(arcJourneySong);
			introState = IntroState.PLAYING_ARC_JOURNEY_ST;
		}

		// Each fade state moves on when TextFade reports it is done, setting the alpha to the
		// starting value of the next fade.
		if (introState == IntroState.FADEIN_PRESENTS_ST) {
			doneFadingIn = textFade.FadeIn(5);
			if (doneFadingIn) {
				introState = IntroState.FADEOUT_PRESENTS_ST;			
				textFade.ResetAlpha(1.0f);
			}
		} else if (introState == IntroState.FADEOUT_PRESENTS_ST) {
			doneFadingOut = textFade.FadeOut(2);
			if (doneFadingOut) {
				introState = IntroState.FADEIN_PRELUDE_ST;
				textFade.ResetAlpha(0.0f);
				// The text changes after the alpha is reset to zero, so the new caption starts
				// hidden.
				guiText.text = "Tomas Welbury's Prelude";
			}
		} else if (introState == IntroState.FADEIN_PRELUDE_ST) {
			doneFadingIn = textFade.FadeIn(5);
			if (doneFadingIn) {
				introState = IntroState.FADEOUT_PRELUDE_ST;			
				textFade.ResetAlpha(1.0f);
			}
		} else if (introState == IntroState.FADEOUT_PRELUDE_ST) {
			doneFadingOut = textFade.FadeOut(2);
			if (doneFadingOut) {
				// WAIT_FOR_PLAY_ST has no branch here, so the state stays put until
				// CoStartArcJourney sets the song state.
				introState = IntroState.WAIT_FOR_PLAY_ST;
			}
		}
	}
}
