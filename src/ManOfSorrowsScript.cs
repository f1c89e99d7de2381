using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Same timeline pattern as the Hope scene, but the song starts through CoStartMos and the first
/// camera switch is forced to a fixed view.
/// </summary>
public class ManOfSorrowsScript : MonoBehaviour {
	
	public GameObject introCameraPrefab;
	public GameObject centerCameraPrefab;
	public GameObject leftCameraPrefab;
	public GameObject rightCameraPrefab;
	public GameObject audienceCameraPrefab;
	public GameObject singlePickPrefab;
	public GameObject garnonoFingeringGuitar;
	public GameObject screenFaderPrefabInstance;
	public AudioClip mosSong;
	public AudioClip applause;
	
	private const float SWITCH_CAMERA_REPEAT_RATE = 10f;
	// my base time is 0000
	// everything clocks off this time starting
	// at 0:00:00 <-> 0000
	private const int START_TIME = 0;
	private const int START_MOS_TIME = 0;
	private const int START_FADE_IN_TEXT_TIME = 3;
	
	// switching Garnono cams
	private const int CREATE_PICK_TIME = 44;
	/// <summary>
	/// At 45 seconds the intro camera gives way to the right camera and the picking Garnono is
	/// swapped for the fingering one.
	/// </summary>
	public const int SWITCH_GARNONOS_TIME = 45;
	private const int START_OUTRO_TIME = 190;
	public const int START_APPLAUSE_TIME = 213;
	private const int FADE_OUT_CAMERA = 215;
	/// <summary>
	/// Compared against Time.time - startTime in ReactivateLastKnownCamera, so a viewer still
	/// browsing past 219 seconds goes straight to the next level on return.
	/// </summary>
	public const int END_TIME = 219;
	private float startTime;

	private ScreenFader fader;
	
	private bool userBrowsing;
	/// <summary>
	/// Forces the first SwitchCameras call to camera index 1; cleared after that call.
	/// </summary>
	private bool firstTime; // to close-up #3 - Garnono
	private Camera currentActiveCamera;
	private Camera lastKnownCamera;
	private Animator centerCamAnim;
	private GameObject garnonoPickingGuitar;
	
	// fade in text
	private GUIText guiText;
	private Color guiColor;
	private TextFadeInOut textFader;
	private bool doFadeInText;
	private bool doneFadingInText;
	private bool doFadeOutText;
	private bool doneFadingOutText;
	private bool finishedFadingText;
	
	private int prevWhichCam;
	
	private SceneState sceneState;
	private enum SceneState {
		START_ST, WAIT_FOR_PLAY_ST, START_MOS_ST, PLAYING_MOS_ST
	}

	public Camera GetActiveCamera() {
		return currentActiveCamera;
	}
	
	/// <summary>
	/// Unlike the Hope scene this leaves the intro camera on, so before 45 seconds free look still
	/// has that camera active.
	/// </summary>
	public void DeativateAllCameras() {
		CancelInvoke("SwitchCameras");

		lastKnownCamera = currentActiveCamera;
		
		centerCameraPrefab.SetActive(false);
		leftCameraPrefab.SetActive(false);
		rightCameraPrefab.SetActive(false);
		audienceCameraPrefab.SetActive(false);
		
		currentActiveCamera = null;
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
		// Switching resumes only while it runs, from its start at 55 s until the outro.
		float elapsed = Time.time - startTime;
		if (elapsed < START_OUTRO_TIME) {
			InvokeRepeating("SwitchCameras", Mathf.Max(0f, 55 - elapsed), SWITCH_CAMERA_REPEAT_RATE);
		}
	}
	
	// Use this for initialization
	void Start () {
		userBrowsing = false;
		firstTime = true;

		// setup text fade in
		guiText = (GUIText) this.GetComponentInChildren(typeof(GUIText));
		guiColor = guiText.color;
		guiColor.a = 0;
		guiColor.r = 1f;
		guiColor.g = 1f;
		guiColor.b = 1f;

		guiText.text = "Man of Sorrows";
		guiText.color = guiColor;

		textFader = new TextFadeInOut(guiText);
		doFadeInText = false;
		doneFadingInText = false;
		doFadeOutText = false;
		doneFadingOutText = false;
		finishedFadingText = false;
		
		// Initiliaze screen fader
		fader = screenFaderPrefabInstance.GetComponent<ScreenFader>();
		fader.duration = 5;
		fader.FadeIn();
				
		garnonoPickingGuitar = GameObject.FindGameObjectWithTag("Garnono");
		centerCamAnim = (Animator) centerCameraPrefab.GetComponentInChildren(typeof(Animator));
		// Update waits in START_ST until CoStartMos, at 0 seconds, moves the state on and the song
		// plays.
		sceneState = SceneState.START_ST;
		
		// Rotate the video screen for portrait mode (HTC incredible)
		// on load
		ScreenHelper.SetAutoRotation();
		
		// setup coroutines
		StartCoroutine(CoStartMos(START_MOS_TIME));
		StartCoroutine(CoStartFadeInText(START_FADE_IN_TEXT_TIME));
		StartCoroutine(CoCreatePick(CREATE_PICK_TIME));
		
		StartCoroutine(CoSwitchGarnonos(SWITCH_GARNONOS_TIME));
		
		StartCoroutine(CoOutro(START_OUTRO_TIME));
		StartCoroutine(CoApplause(START_APPLAUSE_TIME));
		StartCoroutine(CoFadeOutCamera(FADE_OUT_CAMERA));
		StartCoroutine(CoEndLevel(END_TIME));
		
		startTime = Time.time;
		
		prevWhichCam = -1;
		
		// camera switching
		InvokeRepeating("SwitchCameras", 55, SWITCH_CAMERA_REPEAT_RATE);
	}

	private IEnumerator CoStartFadeInText(int duration) {
		yield return new WaitForSeconds(duration);
		doFadeInText = true;
		doneFadingInText = false;
		doneFadingOutText = false;
		doFadeOutText = false;
		finishedFadingText = false;
		textFader.ResetAlpha(0f);
	}

	private IEnumerator CoStartMos(int when) {
		yield return new WaitForSeconds(when);
		// WaitForSeconds(0) still yields one frame, so the song starts on a later Update, not in
		// Start.
		sceneState = SceneState.START_MOS_ST;
	}

	private IEnumerator CoCreatePick(int when) {
		yield return new WaitForSeconds(when);
		Instantiate(singlePickPrefab);
	}

	private IEnumerator CoSwitchGarnonos(int when) {
		yield return new WaitForSeconds(when);
		rightCameraPrefab.SetActive(true);
		introCameraPrefab.SetActive(false);
		garnonoPickingGuitar.SetActive(false);
		Instantiate(garnonoFingeringGuitar);
		currentActiveCamera = (Camera) rightCameraPrefab.GetComponentInChildren(typeof(Camera));
	}

	private IEnumerator CoOutro(int when) {
		yield return new WaitForSeconds(when);
		CancelInvoke("SwitchCameras");
		
		if(!userBrowsing) {
			centerCameraPrefab.SetActive(true);
			centerCamAnim = (Animator) centerCameraPrefab.GetComponentInChildren(typeof(Animator));
			// The "outro" parameter is set only when the viewer is not browsing, so free look
			// skips the camera move.
			centerCamAnim.SetBool("outro", true);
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
		
		// ensure #3 (Garnono on right) switches in 1st
		if (firstTime) {
			// Garnono is this cam for #3's duration
			whichCam = 1;
			prevWhichCam = whichCam;
			firstTime = false;
			
		// all follow through cams afterwards
		} else {
			// not the same as prev's cam
			if (whichCam == prevWhichCam) {
				// Shifting a repeat to the next index makes a back-to-back duplicate impossible.
				// Example: prev 1, roll 1 gives 2.
				whichCam = (whichCam + 1) % 4;
			}
			prevWhichCam = whichCam;
		}
		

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
			return;
		}
		
		if (sceneState == SceneState.PLAYING_MOS_ST) {
			//fade text in
			if (doFadeInText) {
				finishedFadingText = textFader.Render(5);
			}
			// leave early
			return;
		}
		
		if (sceneState == SceneState.START_MOS_ST) {
			// Plays once; the state change on the next line keeps later frames from starting it
			// again.
			this.audio.PlayOneShot(mosSong);
			sceneState = SceneState.PLAYING_MOS_ST;
		}
	}
}
