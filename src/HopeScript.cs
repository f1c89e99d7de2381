using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Drives one song scene from a single timeline: every scheduled step waits a fixed number of
/// seconds from Start, so all the constants below share one clock.
/// </summary>
public class HopeScript : MonoBehaviour {

	public GameObject introCameraPrefab;
	public GameObject centerCameraPrefab;
	public GameObject leftCameraPrefab;
	public GameObject rightCameraPrefab;
	public GameObject audienceCameraPrefab;
	public GameObject singlePickPrefab;
	public GameObject garnonoFingerPluckPrefab;
	public GameObject screenFaderPrefabInstance;
	public AudioClip hopeSong;
	public AudioClip applause;
	
	private const float SWITCH_CAMERA_REPEAT_RATE = 10f;
	// my base time is 0000
	// everything clocks off this time starting
	// at 0:00:00 <-> 0000
	private const int START_TIME = 0;
	private const int START_HOPE_TIME = 0;
	private const int START_FADE_IN_TEXT_TIME = 3;
	
	private const int TURN_OFF_INTRO_CAMERA_TIME = 90;
	/// <summary>
	/// Camera switching begins 3 seconds after this, at 94 seconds, and repeats every
	/// SWITCH_CAMERA_REPEAT_RATE seconds until the outro cancels it.
	/// </summary>
	public const int START_MELODY_TIME = 91;
	/// <summary>
	/// The pick appears at 89, just before the Garnono swap at 92.
	/// </summary>
	private const int CREATE_PICK_TIME = 89;
	private const int SWITCH_GARNONOS_TIME = 92;
	// by this time, Garnono has finished his solo
	// - start the outro, anyone?
	private const int START_OUTRO_TIME = 222;
	public const int START_APPLAUSE_TIME = 250;
	private const int FADE_OUT_CAMERA = 252;
	/// <summary>
	/// Compared against Time.time - startTime in ReactivateLastKnownCamera, so a viewer still
	/// browsing past 255 seconds goes straight to the next level on return.
	/// </summary>
	public const int END_TIME = 255;
	private float startTime;

	private ScreenFader fader;
	
	private bool userBrowsing;
	private Camera currentActiveCamera;
	private Camera lastKnownCamera;
	private Animator centerCamAnim;
	private GameObject garnonoPickingGuitar;
	
	// fade in text
	private GUIText guiText;
	private Color guiColor;
	private TextFadeInOut textFader;
	private bool doFadeInText;
	private bool finishedFadingText;

	/// <summary>
	/// -1 matches no camera index, so the first random pick is never shifted.
	/// </summary>
	private int prevWhichCam;

	private SceneState sceneState;
	private enum SceneState {
		START_ST, WAIT_FOR_PLAY_ST, START_HOPE_ST, PLAYING_OOY_ST
	}

	public Camera GetActiveCamera() {
		return currentActiveCamera;
	}

	/// <summary>
	/// Stops the timed switching before clearing the cameras, or the next SwitchCameras call would
	/// turn a stage camera back on during free look.
	/// </summary>
	public void DeativateAllCameras() {
		CancelInvoke("SwitchCameras");

		// Saved before clearing so ReactivateLastKnownCamera can restore the same view.
		lastKnownCamera = currentActiveCamera;
		
		introCameraPrefab.SetActive(false);
		centerCameraPrefab.SetActive(false);
		leftCameraPrefab.SetActive(false);
		rightCameraPrefab.SetActive(false);
		audienceCameraPrefab.SetActive(false);
		
		currentActiveCamera = null;
		// While true, the outro, fade-out and end-of-level coroutines leave the cameras and level
		// alone.
		userBrowsing = true;
	}

	public void ReactivateLastKnownCamera() {
		// back to switching normally
		// or looking through the lastKnownCamera
		
		// automatic outro, assuming the player hasn't pressed 'Next Level'
		if (Time.time - startTime >= END_TIME) {
			// Cleared first because CoEndLevel only loads the next level when the viewer is not
			// browsing.
			userBrowsing = false;
			StartCoroutine(CoEndLevel(0));
			return;
		}
		
		// A camera whose tag matches none of the four names is still made current, but no camera
		// object is turned back on.
		if (lastKnownCamera != null) {
			//assumes tags
			string camTag = lastKnownCamera.tag;
			
			if (camTag.Equals("CenterCamera")) {
				//center
				centerCameraPrefab.SetActive(true);
				
			} else if(camTag.Equals("AudienceCamera")) {
				// back to audience
				audienceCameraPrefab.SetActive(true);
				
			} else if(camTag.Equals("LeftCamera")) {
				// to left
				leftCameraPrefab.SetActive(true);
				
			} else if (camTag.Equals("RightCamera")) {
				// to right
				rightCameraPrefab.SetActive(true);
				
			}
		//default to center otherwise
		} else {
			// With no saved camera the center camera is made current, though it is not set active
			// here.
			lastKnownCamera = centerCameraPrefab.camera;
		}
		
		userBrowsing = false;
		currentActiveCamera = lastKnownCamera;
		// Switching resumes only while it runs, from its start after the melody until the outro.
		float elapsed = Time.time - startTime;
		if (elapsed < START_OUTRO_TIME) {
			InvokeRepeating("SwitchCameras", Mathf.Max(0f, START_MELODY_TIME + 3 - elapsed), SWITCH_CAMERA_REPEAT_RATE);
		}
	}
	

	// Use this for initialization
	void Start () {
		userBrowsing = false;
		
		// setup text fade in
		guiText = (GUIText) this.GetComponentInChildren(typeof(GUIText));
		guiColor = guiText.color;
		// Alpha 0 keeps the white title invisible until the fade starts at 3 seconds.
		guiColor.a = 0;
		guiColor.r = 1f;
		guiColor.g = 1f;
		guiColor.b = 1f;
		
		guiText.text = "Hope";
		guiText.color = guiColor;
		
		textFader = new TextFadeInOut(guiText);
		doFadeInText = false;
		finishedFadingText = false;

		// Initiliaze screen fader
		fader = screenFaderPrefabInstance.GetComponent<ScreenFader>();
		fader.duration = 5;
		fader.FadeIn();
		
		garnonoPickingGuitar = GameObject.FindGameObjectWithTag("Garnono");
		// Starting in START_HOPE_ST makes the first Update play the song at once; this scene has
		// no delayed start step.
		sceneState = SceneState.START_HOPE_ST;
		
		// Rotate the video screen for portrait mode (HTC incredible)
		// on load
		ScreenHelper.SetAutoRotation();

      	// setup coroutines
      	StartCoroutine(CoStartFadeInText(START_FADE_IN_TEXT_TIME));
      	StartCoroutine(CoStopIntroCamera(TURN_OFF_INTRO_CAMERA_TIME));
		StartCoroutine(CoCreatePick(CREATE_PICK_TIME));
		
		StartCoroutine(CoSwitchGarnonos(SWITCH_GARNONOS_TIME));
		
		StartCoroutine(CoOutro(START_OUTRO_TIME));
		StartCoroutine(CoApplause(START_APPLAUSE_TIME));
		StartCoroutine(CoFadeOutCamera(FADE_OUT_CAMERA));
		StartCoroutine(CoEndLevel(END_TIME));
		
		// Taken after the coroutines are started in the same frame, so it matches their zero
		// point.
		startTime = Time.time;
		
		prevWhichCam = -1;
		
		// camera switching
		InvokeRepeating("SwitchCameras", START_MELODY_TIME + 3, SWITCH_CAMERA_REPEAT_RATE);
	}

	private IEnumerator CoStartFadeInText(int duration) {
		yield return new WaitForSeconds(duration);
		doFadeInText = true;
		finishedFadingText = false;
		textFader.ResetAlpha(0f);
	}

	private IEnumerator CoCreatePick(int when) {
		yield return new WaitForSeconds(when);
		Instantiate(singlePickPrefab);
	}
		
	private IEnumerator CoSwitchGarnonos(int when) {
		yield return new WaitForSeconds(when);
		garnonoPickingGuitar.SetActive(false);
		Instantiate(garnonoFingerPluckPrefab);
	}
	
	private IEnumerator CoStopIntroCamera(int when) {
		yield return new WaitForSeconds(when);
		rightCameraPrefab.SetActive(true);
		introCameraPrefab.SetActive(false);
	}
	
	private IEnumerator CoOutro(int when) {
		yield return new WaitForSeconds(when);
		CancelInvoke("SwitchCameras");
		
		if(!userBrowsing) {
			centerCameraPrefab.SetActive(true);
			centerCamAnim = (Animator) centerCameraPrefab.GetComponentInChildren(typeof(Animator));
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
		}
		
		currentActiveCamera = null;
	}

	private IEnumerator CoApplause(int when) {
		yield return new WaitForSeconds(when);
		currentActiveCamera = null;
		this.audio.PlayOneShot(applause);
	}
	
	private IEnumerator CoFadeOutCamera(int when) {
		yield return new WaitForSeconds(when);
		if (!userBrowsing) {
			fader.FadeOut();
		}
	}
	
	private IEnumerator CoEndLevel(int when) {
		yield return new WaitForSeconds(when);
		if (!userBrowsing) {
			Config.Instance.LoadNextLevel();
		}
	}

	// which camera we'll be switching to
	// biased to switch to a new one that what's currently on
	// (ensuring change in view)
	private void SwitchCameras() {
		// random swtich
		int whichCam = UnityEngine.Random.Range(0, 4);
		
		// not the same as prev's cam
		if (whichCam == prevWhichCam) {
			// Shifting a repeat to the next index makes a back-to-back duplicate impossible, at
			// the cost of favouring the following camera. Example: prev 3, roll 3 gives 0.
			whichCam = (whichCam + 1) % 4;
		}
		prevWhichCam = whichCam;
		
		
		// center
		if (whichCam == 0) {
			//stage center camera
			centerCameraPrefab.SetActive(true);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			
			currentActiveCamera = (Camera) centerCameraPrefab.GetComponentInChildren(typeof(Camera));
		
		// left
		} else if (whichCam == 1) {
			// stage left camera
			leftCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			
			currentActiveCamera = (Camera) leftCameraPrefab.GetComponentInChildren(typeof(Camera));
			
		// right
		} else if (whichCam == 2) {
			// stage right camera
			rightCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			
			currentActiveCamera = (Camera) rightCameraPrefab.GetComponentInChildren(typeof(Camera));
		
		// audience
		} else if (whichCam == 3) {
			audienceCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			
			currentActiveCamera = (Camera) audienceCameraPrefab.GetComponentInChildren(typeof(Camera));
		} 
	}

	// Update is called once per frame
	void Update () {
		// check to fade in/out text
		if (finishedFadingText) {
			// Once the title fade reports done, Update does nothing more for the rest of the
			// scene.
			return;
		}
		
		if (sceneState == SceneState.PLAYING_OOY_ST) {
			//fade text in
			if (doFadeInText) {
				finishedFadingText = textFader.Render(5);
			}
			// leave early
			return;
		}
		
		if (sceneState == SceneState.START_HOPE_ST) {
			// PlayOneShot is called only on the frame the state leaves START_HOPE_ST, so the song
			// starts once.
			this.audio.PlayOneShot(hopeSong);
			sceneState = SceneState.PLAYING_OOY_ST;
		}
	}

}
