/*
 * Runs the Only One You scene on a timeline measured from Start: the screen fades in, the song
 * starts on the first Update, the title fades in from 3 s and out again, the intro camera hands
 * over to the center camera at 40 s, and from 43 s SwitchCameras cuts to a random one of four
 * cameras every 10 s. Cuts stop at 190 s, applause plays at 195 s, the screen fades at 198 s and
 * the next level loads at 203 s. While userBrowsing is set, the outro camera reset, fade-out and
 * level load are skipped.
 */
using UnityEngine;
using System.Collections;

public class OnlyOneYouScript : MonoBehaviour
{
	//-------------------
    // PUBLIC VARIABLES
	//-------------------
	
	public GameObject introCameraPrefab;
	public GameObject centerCameraPrefab;
	public GameObject leftCameraPrefab;
	public GameObject rightCameraPrefab;
	public GameObject audienceCameraPrefab;
	
	public GameObject screenFaderPrefabInstance;
		
	public AudioClip ooySong;
	public AudioClip applause;
		
	//--------------------
    // PRIVATE CONSTANTS
	//--------------------
	
	private const float SWITCH_CAMERA_REPEAT_RATE = 10.0f;
	
	private const int START_TIME 				  = 0;
	
	private const int START_OOY_TIME			  = 0;
	
	private const int START_FADE_IN_TEXT_TIME 	  = START_TIME+3;
	
	private const int TURN_OFF_INTRO_CAMERA_TIME  = 40;
	
	public  const int START_MELODY_TIME 		  = START_OOY_TIME+43;
	
	private const int START_OUTRO_TIME 		  	  = 190;
	
	public  const int START_APPLAUSE_TIME		  = 195;

	private const int FADE_OUT_CAMERA		  	  = 198;
	
	public  const int END_TIME 					  = 203; // +5 for safety
	
	//--------------------
    // PRIVATE VARIABLES
	//--------------------
	
	private float startTime;
		
	private ScreenFader fader;
	
	/// <summary>
	/// True between DeativateAllCameras and ReactivateLastKnownCamera; CoOutro, CoFadeOutCamera and
	/// CoEndLevel check it and skip their camera, fade and level-load steps while it is set.
	/// </summary>
	private bool userBrowsing;
	
	private Camera currentActiveCamera;
	
	private Camera lastKnownCamera;
	
	private GameObject garnonoPickingGuitar;
	
	private GUIText guiText;
	private Color guiColor;	
	private TextFadeInOut textFader;
	private bool doFadeInText;
	private bool finishedFadingText;
	
	/// <summary>
	/// Index of the last camera SwitchCameras picked; it starts at -1, so the first roll is never
	/// altered.
	/// </summary>
	private int prevWhichCam;
	
	private enum SceneState { START_ST, WAIT_FOR_PLAY_ST, START_OOY_ST, PLAYING_OOY_ST };
	private SceneState sceneState;
	
	public Camera GetActiveCamera()
	{
		return currentActiveCamera;
	}
	
	/// <summary>
	/// Stops the timed cuts, remembers the current camera so it can be restored, and turns off all
	/// five camera objects, including the intro one.
	/// </summary>
	public void DeativateAllCameras()
	{
		CancelInvoke("SwitchCameras");
		lastKnownCamera			=   currentActiveCamera;
		introCameraPrefab.SetActive(false);
		centerCameraPrefab.SetActive(false);
		leftCameraPrefab.SetActive(false);
		rightCameraPrefab.SetActive(false);
		audienceCameraPrefab.SetActive(false);
		currentActiveCamera 	= null;
		userBrowsing			= true;
	}
	
	public void ReactivateLastKnownCamera()
	{
		// Past END_TIME the scene is over, so the level is ended here, because the scheduled
		// CoEndLevel does not load while userBrowsing is set.
		if(Time.time - startTime >= END_TIME)
		{		
			userBrowsing		= false;
			StartCoroutine(CoEndLevel(0));
			return;
		}	
		else
		if(lastKnownCamera!=null)
		{
			// The camera object to restore is chosen by the remembered camera's tag; a tag
			// matching none of the four leaves every camera object off, and the intro camera is
			// never restored.
			string camTag = lastKnownCamera.tag;
			if(camTag.Equals("CenterCamera"))
			{
				centerCameraPrefab.SetActive(true);
			}
			else
			if(camTag.Equals("AudienceCamera"))
			{
				audienceCameraPrefab.SetActive(true);
			}
			else
			if(camTag.Equals("LeftCamera"))
			{
				leftCameraPrefab.SetActive(true);
			}
			else
			if(camTag.Equals("RightCamera"))
			{
				rightCameraPrefab.SetActive(true);
			}
		}
		else
		{
			// With nothing remembered, the center camera becomes current, but its object is not
			// activated here. The next SwitchCameras call turns one on.
			lastKnownCamera = centerCameraPrefab.camera;
		}
		userBrowsing		= false;
		currentActiveCamera = lastKnownCamera;
		// Cuts resume at the usual 10 s rate only while they run, from the melody until the outro.
		float elapsed = Time.time - startTime;
		if(elapsed < START_OUTRO_TIME)
		{
			// The first cut lands at the melody time, or at once if that has passed. Example:
			// resumed at 30 s, the delay is 13 s; resumed at 100 s, it is 0, and cuts follow every
			// 10 s.
			InvokeRepeating("SwitchCameras", Mathf.Max(0.0f, START_MELODY_TIME - elapsed), SWITCH_CAMERA_REPEAT_RATE);
		}
	}
	
	//	**************************
	//	MONOBEHAVIOR METHODS
	//	**************************
	
	// Use this for initialization
	void Start () 
	{			
		userBrowsing = false;
		// The title starts white and fully transparent, so it stays hidden until CoStartFadeInText
		// begins the fade at 3 s.
		guiText = (GUIText)GetComponentInChildren(typeof(GUIText));
		guiColor = guiText.color;
		guiColor.a = 0.0f;
		guiColor.r = 1.0f;
		guiColor.g = 1.0f;
		guiColor.b = 1.0f;
		guiText.text = "Only One You";
		guiText.color = guiColor;			
		textFader = new TextFadeInOut(guiText);
		doFadeInText = false;
		finishedFadingText = false;
				
		fader = (ScreenFader)screenFaderPrefabInstance.GetComponent(typeof(ScreenFader));
		fader.duration = 5;
		fader.FadeIn();
		
		garnonoPickingGuitar = GameObject.FindGameObjectWithTag("Garnono");
		sceneState	= SceneState.START_OOY_ST;
		
		ScreenHelper.SetAutoRotation();
		
		StartCoroutine(CoStartFadeInText(START_FADE_IN_TEXT_TIME));
		StartCoroutine(CoStopIntroCamera(TURN_OFF_INTRO_CAMERA_TIME));	
		StartCoroutine(CoOutro(START_OUTRO_TIME));
		StartCoroutine(CoApplause(START_APPLAUSE_TIME));
		StartCoroutine(CoFadeOutCamera(FADE_OUT_CAMERA));
		StartCoroutine(CoEndLevel(END_TIME));		

		startTime = Time.time;
				
		prevWhichCam = -1;
		InvokeRepeating("SwitchCameras", START_MELODY_TIME, SWITCH_CAMERA_REPEAT_RATE);
	}
	
	//	**************************
	//	COROUTINES
	//	**************************
	
	IEnumerator CoStartFadeInText(int duration)
	{			
		yield return new WaitForSeconds(duration);
		doFadeInText = true;
		finishedFadingText = false;
		// Restarting the fader's clock here makes the fade-in count from this moment; without it,
		// the elapsed time would be measured from a zero time stamp.
		textFader.ResetAlpha(0.0f);
	}
	
	IEnumerator CoStopIntroCamera(int when)
	{			
		yield return new WaitForSeconds(when);
		centerCameraPrefab.SetActive(true);
		introCameraPrefab.SetActive(false);
	}
	
	IEnumerator CoOutro(int when)
	{			
		yield return new WaitForSeconds(when);
		// At the outro the cuts stop and the view settles on the center camera; clearing
		// currentActiveCamera makes GetActiveCamera return null.
		CancelInvoke("SwitchCameras");		
		if(!userBrowsing)
		{
			centerCameraPrefab.SetActive(true);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
		}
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
	
	//	**************************
	//	INTERFACE METHODS
	//	**************************
	void SwitchCameras() 
	{
 		// which one to turn on?
		int whichCam = Random.Range(0, 4);
		// Rolls 0 to 3; a repeat of the previous pick is moved to the next index, wrapping around,
		// so the view never stays on one camera across two cuts. Example: previous 3 and roll 3
		// becomes 0.
		if(whichCam==prevWhichCam)
		{
			// making sure we don't loop on the same one twice in a row
			whichCam = (whichCam+1)%4;
		}
		prevWhichCam = whichCam;
		if(whichCam==0)
		{
			centerCameraPrefab.SetActive(true);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);
			currentActiveCamera = centerCameraPrefab.GetComponentInChildren(typeof(Camera)) as Camera;				
		}
		else
		if(whichCam==1)
		{
			leftCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);		
			currentActiveCamera = leftCameraPrefab.GetComponentInChildren(typeof(Camera)) as Camera;				
		}
		else
		if(whichCam==2)
		{
			rightCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			audienceCameraPrefab.SetActive(false);		
			currentActiveCamera = rightCameraPrefab.GetComponentInChildren(typeof(Camera)) as Camera;				
		}
		else
		if(whichCam==3)
		{
			audienceCameraPrefab.SetActive(true);
			centerCameraPrefab.SetActive(false);
			leftCameraPrefab.SetActive(false);
			rightCameraPrefab.SetActive(false);		
			currentActiveCamera = audienceCameraPrefab.GetComponentInChildren(typeof(Camera)) as Camera;				
		}
	}
	
	void Update () 
	{	
		// Update plays the song once on its first frame, then renders the title fade each frame
		// once CoStartFadeInText has fired; after Render reports both fades done, it returns at
		// once.
		if(finishedFadingText)
			return;
		
		if(sceneState == SceneState.PLAYING_OOY_ST)
		{										
			if(doFadeInText)
			{			
				finishedFadingText = textFader.Render(5);
			}			
			return;
		}
			
		if(sceneState == SceneState.START_OOY_ST)
		{			
			audio.PlayOneShot(ooySong);			
			sceneState = SceneState.PLAYING_OOY_ST;
		}			
	}
}
