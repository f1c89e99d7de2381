/*
 * Runs one performance as a fixed timeline in seconds counted from Start. Start launches one
 * coroutine per cue, and each waits its offset before switching cameras, swapping guitar-pick and
 * finger-pluck objects, playing audio or ending the level. From the melody until the outro,
 * SwitchCameras is invoked every 8 seconds to pick a random stage camera, while the solo and pluck
 * cues cut to one of two switch cameras. While the user browses, DeativateAllCameras stops cycling
 * and hides every camera, and the camera, fade and level-end cues skip their work.
 * ReactivateLastKnownCamera then restores the saved view and resumes or catches up on the
 * timeline, while Update starts the song once and fades in the title.
 */
using System;
using UnityEngine;

public class DanceWithMeScript : MonoBehaviour
{
    /// <summary>
    /// Seconds between SwitchCameras calls, used both in Start and when cycling resumes after
    /// browsing.
    /// </summary>
    private const float SWITCH_CAMERA_REPEAT_RATE = 8.0f;
    /// <summary>
    /// Cue times below are whole seconds after Start, passed to WaitForSeconds by the coroutines
    /// Start launches.
    /// </summary>
    private const int START_TIME = 0;
    public const int START_DANCE_WITH_ME_TIME = 0;
    private const int START_FADE_IN_TEXT_TIME = 3;
    private const int TURN_OFF_INTRO_CAMERA_TIME = 52;
    public const int START_MELODY_TIME = 55;
    private const int START_OUTRO_TIME = 411;
    public const int START_APPLAUSE_TIME = 431;
    /// <summary>
    /// 433 s, two seconds into the applause: the screen fades out, or on the final song the curtain
    /// lowers, since LOWER_CURTAIN_TIME is the same value.
    /// </summary>
    private const int FADE_OUT_CAMERA_TIME = START_APPLAUSE_TIME + 2;
    /// <summary>
    /// 439 s: the level ends, and ReactivateLastKnownCamera compares elapsed time against this to
    /// tell whether the end passed while the user was browsing.
    /// </summary>
    public const int END_TIME = FADE_OUT_CAMERA_TIME + 6;
    private const int LOWER_CURTAIN_TIME = FADE_OUT_CAMERA_TIME;

    /// <summary>
    /// Pluck cues at 106, 199 and 295 s alternate with solos at 148 and 243 s; the Part prefab
    /// swaps scheduled in Start fall between them.
    /// </summary>
    private const int START_FIRST_FINGER_PLUCK_TIME = 106;
    private const int START_SECOND_SOLO_TIME = 148;
    private const int START_SECOND_FINGER_PLUCK_TIME = 199; 
    private const int START_THIRD_SOLO_TIME = 243;
    private const int CREATE_SINGLE_PICK_TIME = 294;
    private const int START_THIRD_FINGER_PLUCK_TIME = 295;
    
    /// <summary>
    /// Each array is stepped through in the order 0, 1, 2 by the CoSwitchPickingGarnono coroutines,
    /// so each needs at least three elements; element 2 is hidden when the matching finger pluck
    /// starts.
    /// </summary>
    public GameObject[] garnonoGuitarPickPart1Prefabs;
    public GameObject[] garnonoGuitarPickPart2Prefabs;
    public GameObject[] garnonoGuitarPickPart3Prefabs;
		
    public GameObject introCameraPrefab;
    public GameObject centerCameraPrefab;
    public GameObject leftCameraPrefab;
    public GameObject rightCameraPrefab;
    public GameObject audienceCameraPrefab;
    
    public GameObject garnonoFingerPluckPrefab1;
    public GameObject garnonoFingerPluckPrefab2;
    public GameObject garnonoFingerPluckPrefab3;
    public GameObject guitarPickPrefab;
    public GameObject screenFaderPrefabInstance;
    
    public AudioClip danceWithMeSong;
    public AudioClip applause;

    /// <summary>
    /// Cameras for the solo and pluck cuts; SwitchOnReplacement shows one of them and hides the
    /// other.
    /// </summary>
    public GameObject switchCameraRight;
    public GameObject switchCameraLeft;
    public GameObject chandilierPrefabInstance;
    
    public GameObject outroCamera;	
    public AudioClip encore;
	
    private enum SceneState {START_ST, WAIT_FOR_PLAY_ST, START_DANCE_WITH_ME_ST, PLAYING_DANCE_WITH_ME_ST};
	
    /// <summary>
    /// Time.time on the frame Start scheduled its cues; ReactivateLastKnownCamera measures elapsed
    /// time from it.
    /// </summary>
    private float startTime; 
    private ScreenFader fader;	
    /// <summary>
    /// True between DeativateAllCameras and ReactivateLastKnownCamera; while it is set, the timed
    /// camera, fade and level-end cues leave the screen alone.
    /// </summary>
    private bool userBrowsing;
    /// <summary>
    /// Camera showing the stage now, returned by GetActiveCamera; null while browsing and after the
    /// outro and applause cues.
    /// </summary>
    private Camera currentActiveCamera;
    /// <summary>
    /// Camera saved when browsing starts, so ReactivateLastKnownCamera can bring back the same view
    /// by its tag.
    /// </summary>
    private Camera lastKnownCamera;
    private Animator centerCamAnim;

    /// <summary>
    /// Spawned finger-pluck objects, kept so the next solo or Part swap can destroy them; set to
    /// null afterward so a second Destroy is skipped.
    /// </summary>
    private UnityEngine.Object garnonoFingerPluck1Instance;
    private UnityEngine.Object garnonoFingerPluck2Instance;
    private UnityEngine.Object garnonoFingerPluck3Instance;
    private	UnityEngine.Object guitarPickPrefabInstance;

    private GUIText guiText;
    private Color guiColor;
    /// <summary>
    /// doFadeInText is raised at 3 s, and finishedFadingText turns true when textFader.Render
    /// reports done, after which Update does nothing.
    /// </summary>
    private TextFadeInOut textFader;
    private bool doFadeInText;
    private bool finishedFadingText;

    /// <summary>
    /// Makes the first SwitchCameras call pick the right camera, the same one CoStopIntroCamera
    /// turned on at 52 s.
    /// </summary>
    private bool firstTime;	
		
    /// <summary>
    /// Index picked by the last SwitchCameras call, used to avoid the same camera twice in a row;
    /// -1 before the first call.
    /// </summary>
    private int prevWhichCam;
	
    private SceneState sceneState; 

    public Camera GetActiveCamera()
    {
        return currentActiveCamera;
    }

    public void DeativateAllCameras()
    {
        // Cycling stops first, so no SwitchCameras call turns a camera back on while the user
        // browses.
        CancelInvoke("SwitchCameras");
        
        // Saved before currentActiveCamera is cleared below; this is the view
        // ReactivateLastKnownCamera restores.
        lastKnownCamera = currentActiveCamera;
        
        introCameraPrefab.SetActive(false);
        centerCameraPrefab.SetActive(false);
        leftCameraPrefab.SetActive(false);
        rightCameraPrefab.SetActive(false);
        audienceCameraPrefab.SetActive(false);
        switchCameraRight.SetActive(false);
        switchCameraLeft.SetActive(false);
        
        currentActiveCamera = null;

        userBrowsing = true;
    }

    public void ReactivateLastKnownCamera()
    {
        // Past 439 s, the scheduled CoEndLevel already ran and skipped its work because the user
        // was browsing, so the level ends now. The zero delay makes CoEndLevel send StartOutroNow
        // instead of StartOutro on the final song.
        if ((Time.time - startTime)  >= DanceWithMeScript.END_TIME)
        {
            userBrowsing = false;
            StartCoroutine(CoEndLevel(0));
            return;
        }
        
        if (lastKnownCamera != null)
        {
            // The view is chosen by tag alone; a tag matching none of the cases below activates
            // nothing.
            String tag = lastKnownCamera.tag;

            if (tag.Equals("CenterCamera"))
            {
                centerCameraPrefab.SetActive(true);
            }
            else
            if (tag.Equals("AudienceCamera"))
            {
                audienceCameraPrefab.SetActive(true);
            }
            else
            if (tag.Equals("LeftCamera"))
            {
                leftCameraPrefab.SetActive(true);
            }
            else
            if (tag.Equals("RightCamera"))
            {
                rightCameraPrefab.SetActive(true);
            }
            else
            if (tag.Equals("SwitchCamera"))
            {
                // The saved switch camera may be either side, so one is picked at random. Integer
                // Random.Range excludes the upper bound, so which is 0 or 1.
                int howMany = 2;
                int which = UnityEngine.Random.Range(0, howMany);
			
                if (which == 0)
                {
                    switchCameraRight.SetActive(true);					
                }
                else {
                    switchCameraLeft.SetActive(true);					
                }
            }
        }
        else
        {
            // With no saved camera, the center camera is recorded as current.
            lastKnownCamera = centerCameraPrefab.camera;
        }
            
        userBrowsing = false;
        currentActiveCamera = lastKnownCamera;

        // Cycling resumes only while it runs, from the melody until the outro.
        float elapsed = Time.time - startTime;
        if (elapsed < DanceWithMeScript.START_OUTRO_TIME)
        {
            // The delay counts down to 55 s. Resuming at 20 s elapsed waits 35 s, while at 100 s
            // Max(0, -45) gives 0 and cycling restarts at once.
            InvokeRepeating("SwitchCameras", Mathf.Max(0.0f, DanceWithMeScript.START_MELODY_TIME - elapsed), DanceWithMeScript.SWITCH_CAMERA_REPEAT_RATE);
        }
    }

    void Start()
    {
        userBrowsing = false;
		
        firstTime = true;

        guiText = GetComponentInChildren<GUIText>();
        // The title starts as fully transparent white, and the text fader raises its alpha from 3
        // s on.
        guiColor = guiText.color;
        guiColor.a = 0.0f;
        guiColor.r = 1.0f;
        guiColor.g = 1.0f;
        guiColor.b = 1.0f;
        guiText.text = "Dance With Me";
        guiText.color = guiColor;
        textFader = new TextFadeInOut(guiText);
        doFadeInText = false;
        finishedFadingText = false;

        fader = screenFaderPrefabInstance.GetComponent<ScreenFader>(); 
        // The scene fades in from the very start, with the fader's duration set to 5.
        fader.duration = 5;
        fader.FadeIn();

        centerCamAnim = centerCameraPrefab.GetComponentInChildren<Animator>();

        sceneState = SceneState.START_ST;
	
        ScreenHelper.SetAutoRotation();
		
        // Every cue below waits from this same frame, so its delay equals its time in the song;
        // startTime is taken on this frame too, so Time.time matches.
        StartCoroutine(CoStartSong(START_TIME));

        StartCoroutine(CoStartFadeInText(START_FADE_IN_TEXT_TIME));

        StartCoroutine(CoStopIntroCamera(TURN_OFF_INTRO_CAMERA_TIME));

        // Part 1 switches from element 0 to 1 at 70 s and from 1 to 2 at 80 s. The order matters,
        // because each call hides element toWhich - 1.
        StartCoroutine(CoSwitchPickingGarnonoPart1(70, 1));
        StartCoroutine(CoSwitchPickingGarnonoPart1(80, 2));

        StartCoroutine(CoStartFirstFingerPluck(START_FIRST_FINGER_PLUCK_TIME));

        StartCoroutine(CoStartSecondSolo(START_SECOND_SOLO_TIME));
		
        StartCoroutine(CoSwitchPickingGarnonoPart2(164, 1));			
        StartCoroutine(CoSwitchPickingGarnonoPart2(173, 2));
		
        StartCoroutine(CoStartSecondFingerPluck(START_SECOND_FINGER_PLUCK_TIME));

        StartCoroutine(CoStartThirdSolo(START_THIRD_SOLO_TIME));

        StartCoroutine(CoSwitchPickingGarnonoPart3(255, 1));
        StartCoroutine(CoSwitchPickingGarnonoPart3(274, 2));
		
        StartCoroutine(CoCreateSinglePick(CREATE_SINGLE_PICK_TIME));

        StartCoroutine(CoStartThirdFingerPluck(START_THIRD_FINGER_PLUCK_TIME));

        StartCoroutine(CoOutro(START_OUTRO_TIME));
				
        StartCoroutine(CoApplause(START_APPLAUSE_TIME));
		
        // On the last selected song, the curtain lowers and CoEndLevel hands over to the outro
        // camera. Otherwise the screen fades out and CoEndLevel loads the next level.
        if (Config.Instance.SelectedSongs.Count == Config.MAX_SONGS)
        {
            StartCoroutine(CoLowerCurtain(LOWER_CURTAIN_TIME));
			
            StartCoroutine(CoEndLevel(END_TIME));
		}
        else
        {
            StartCoroutine(CoFadeOutCamera(FADE_OUT_CAMERA_TIME));

            StartCoroutine(CoEndLevel(END_TIME));
        }
	
        startTime = Time.time;

        prevWhichCam = -1;
		
        // The first switch comes at 55 s, when the melody starts, then one every 8 s until CoOutro
        // cancels it at 411 s.
        InvokeRepeating("SwitchCameras", DanceWithMeScript.START_MELODY_TIME, DanceWithMeScript.SWITCH_CAMERA_REPEAT_RATE);
    }

    private System.Collections.IEnumerator CoStartSong(int when)
    {
        yield return new WaitForSeconds(when);
		
        // The state change lets Update play the song from the main loop; Update then moves to
        // PLAYING, so the song plays only once.
        sceneState = SceneState.START_DANCE_WITH_ME_ST;
    }

    private System.Collections.IEnumerator CoStartFadeInText(int duration)
    {
        yield return new WaitForSeconds(duration);

        doFadeInText = true;
        finishedFadingText = false;
        // Alpha restarts at 0, so Update's Render calls fade the title in from invisible.
        textFader.ResetAlpha(0.0f);
    }

    private System.Collections.IEnumerator CoStopIntroCamera(int when)
    {
        yield return new WaitForSeconds(when);

        // The right camera is turned on before the intro camera is turned off so a camera is
        // always live, unless the user browses.
        if (!userBrowsing)
        {
            rightCameraPrefab.SetActive(true);
        }
        introCameraPrefab.SetActive(false);
    }

    private System.Collections.IEnumerator CoOutro(int when)
    {
        yield return new WaitForSeconds(when);

        // Cycling stops for good here, and ReactivateLastKnownCamera also restarts it only before
        // 411 s.
        CancelInvoke("SwitchCameras");

        if (!userBrowsing)
        {
            // On the final song the outro camera takes over. Otherwise the center camera moves
            // forward, with both zoom bools cleared so only "forward" is set.
            if (Config.Instance.SelectedSongs.Count == Config.MAX_SONGS)
            {
                outroCamera.SetActive(true);
            }
            else
            {
                centerCameraPrefab.SetActive(true);
                centerCamAnim = 	centerCameraPrefab.GetComponentInChildren<Animator>();						
                centerCamAnim.SetBool("zoomLeft", false);
                centerCamAnim.SetBool("zoomRight", false);
                centerCamAnim.SetBool("forward", true);
            }

            leftCameraPrefab.SetActive(false);
            rightCameraPrefab.SetActive(false);
            audienceCameraPrefab.SetActive(false);
        }

        // Cleared even while browsing, so GetActiveCamera returns null from here unless
        // ReactivateLastKnownCamera sets it again.
        currentActiveCamera = null;
    }	

    private System.Collections.IEnumerator CoApplause(int when)
    {
        yield return new WaitForSeconds(when);

        currentActiveCamera = null;

        // PlayOneShot layers the applause over the song rather than replacing it.
        audio.PlayOneShot(applause);
    }
    
    private System.Collections.IEnumerator CoLowerCurtain(int when)
    {
        yield return new WaitForSeconds(when);

        DanceWithMeCurtain dwmc = chandilierPrefabInstance.GetComponentInChildren<DanceWithMeCurtain>();
        dwmc.SendMessage("LowerCurtain");
    }	

    private System.Collections.IEnumerator CoFadeOutCamera(int when)
    {
        yield return new WaitForSeconds(when);

        // While browsing no fade happens, and ending the level is left to
        // ReactivateLastKnownCamera.
        if (!userBrowsing)		
        {
            fader.FadeOut();
        }
    }	

    private System.Collections.IEnumerator CoEndLevel(int when)
    {
        yield return new WaitForSeconds(when);

        if (!userBrowsing)		
        {
            if (Config.Instance.SelectedSongs.Count == Config.MAX_SONGS)
            {
                // The full set is marked as played before handing off to the outro camera.
                Config.Instance.UserPlayedAll = true;
                outroCamera.SetActive(true);
				DwmOutroCamera dwmo = outroCamera.GetComponentInChildren<DwmOutroCamera>();
				// when is 0 only in ReactivateLastKnownCamera's late call, which jumps straight to
				// the next scene; the timed call plays the outro animation first.
				if (when == 0)
				{
					dwmo.SendMessage("StartOutroNow");
				}
				else
				{
					dwmo.SendMessage("StartOutro");
				}
            }
            else
            {
                // Not the last song, so Config moves on to the next level.
                Config.Instance.LoadNextLevel();
            }
                
        }
    }

    private void CreatePick()
    {
        // One pick is held at a time; the picks made at 106 and 199 s are removed by DestroyPick
        // at the solos at 148 and 243 s.
        guitarPickPrefabInstance = Instantiate(guitarPickPrefab);
    }

    private void DestroyPick()
    {
        if (guitarPickPrefabInstance != null)
        {
            Destroy(guitarPickPrefabInstance);
            guitarPickPrefabInstance = null;
        }
    }

    private System.Collections.IEnumerator CoSwitchPickingGarnonoPart1(int when, int toWhich)
    {
        yield return new WaitForSeconds(when);

        // toWhich is 1 or 2: the previous element is hidden and the next one shown.
        garnonoGuitarPickPart1Prefabs[toWhich - 1].SetActive(false);
        garnonoGuitarPickPart1Prefabs[toWhich].SetActive(true);
    }

    private System.Collections.IEnumerator CoSwitchPickingGarnonoPart2(int when, int toWhich)
    {
        yield return new WaitForSeconds(when);

        // Clears any leftover first finger pluck. CoStartSecondSolo normally destroyed it at 148
        // s, and the null check skips a second Destroy.
        if (garnonoFingerPluck1Instance != null)
        {
            Destroy(garnonoFingerPluck1Instance);
            garnonoFingerPluck1Instance = null;
        }

        garnonoGuitarPickPart2Prefabs[toWhich - 1].SetActive(false);			
        garnonoGuitarPickPart2Prefabs[toWhich].SetActive(true);
    }

    private System.Collections.IEnumerator CoSwitchPickingGarnonoPart3(int when, int toWhich)
    {
        yield return new WaitForSeconds(when);

        // Same cleanup for the second finger pluck, normally already destroyed at 243 s.
        if (garnonoFingerPluck2Instance != null)
        {
            Destroy(garnonoFingerPluck2Instance);
            garnonoFingerPluck2Instance = null;
        }

        garnonoGuitarPickPart3Prefabs[toWhich - 1].SetActive(false);			
        garnonoGuitarPickPart3Prefabs[toWhich].SetActive(true);
    }

    private System.Collections.IEnumerator CoStartFirstFingerPluck(int when)
    {
        yield return new WaitForSeconds(when);

        // Cuts to the right switch camera for the pluck.
        SwitchOnReplacement(0);

        CreatePick();

        // Element 2, shown at 80 s, is hidden while the finger-pluck prefab plays.
        garnonoGuitarPickPart1Prefabs[2].SetActive(false);			

        garnonoFingerPluck1Instance = Instantiate(garnonoFingerPluckPrefab1);
    }

    private System.Collections.IEnumerator CoStartSecondSolo(int when)
    {
        yield return new WaitForSeconds(when);

        // The solo cuts to the left switch camera; the pick and pluck go away and Part 2 starts at
        // element 0.
        SwitchOnReplacement(1);

        DestroyPick();

        if (garnonoFingerPluck1Instance != null)
        {
            Destroy(garnonoFingerPluck1Instance);
            garnonoFingerPluck1Instance = null;
        }

        garnonoGuitarPickPart2Prefabs[0].SetActive(true);
    }

    private System.Collections.IEnumerator CoStartSecondFingerPluck(int when)
    {
        yield return new WaitForSeconds(when);

        SwitchOnReplacement(0);

        CreatePick();

        // Element 2 of Part 2 was shown at 173 s.
        garnonoGuitarPickPart2Prefabs[2].SetActive(false);			

        garnonoFingerPluck2Instance = Instantiate(garnonoFingerPluckPrefab2);
    }

    private System.Collections.IEnumerator CoStartThirdSolo(int when)
    {
        yield return new WaitForSeconds(when);

        SwitchOnReplacement(1);

        DestroyPick();

        if (garnonoFingerPluck2Instance != null)
        {
            Destroy(garnonoFingerPluck2Instance);
            garnonoFingerPluck2Instance = null;
        }
			
        garnonoGuitarPickPart3Prefabs[0].SetActive(true);
    }

    private System.Collections.IEnumerator CoCreateSinglePick(int when)
    {
        yield return new WaitForSeconds(when);

        // Spawned one second before the third pluck, which, unlike the first two, does not create
        // its own pick.
        CreatePick();
    }


    private System.Collections.IEnumerator CoStartThirdFingerPluck(int when)
    {
        yield return new WaitForSeconds(when);

        // Unlike the first two plucks, the third cuts to the left switch camera.
        SwitchOnReplacement(1);

		
        garnonoGuitarPickPart3Prefabs[2].SetActive(false);			

        garnonoFingerPluck3Instance = Instantiate(garnonoFingerPluckPrefab3);
    }

    private void SwitchOnReplacement(int which)
    {
        // While browsing, neither the visible cameras nor currentActiveCamera change.
        if (userBrowsing)
        {
            return;
        }

        // Every stage camera is hidden, so only the chosen switch camera renders.
        leftCameraPrefab.SetActive(false);
        centerCameraPrefab.SetActive(false);
        rightCameraPrefab.SetActive(false);
        audienceCameraPrefab.SetActive(false);
		
        if (which == 0)
        {
            switchCameraRight.SetActive(true);
            switchCameraLeft.SetActive(false);
            currentActiveCamera = switchCameraRight.GetComponentInChildren<Camera>();					
        }
        else {
            switchCameraLeft.SetActive(true);			
            switchCameraRight.SetActive(false);
            currentActiveCamera = switchCameraLeft.GetComponentInChildren<Camera>();					
        }
    }

    /// <summary>
    /// Picks either switch camera at random, since Random.Range(0, 2) yields 0 or 1.
    /// </summary>
    private void SwitchOnReplacement()
    {
        int howMany = 2;
        int which = UnityEngine.Random.Range(0, howMany);
        SwitchOnReplacement(which);
    }

    void SwitchCameras()
    {
        // Called repeatedly. Just turn on one of the four, turn off the rest.

        int howMany = 4;

        // Integer Random.Range excludes the upper bound, so which is 0 to 3: center, left, right
        // or audience.
        int which = UnityEngine.Random.Range(0, howMany);

        if (firstTime)
        {
            which = 2;
            prevWhichCam = which;

            firstTime = false;
        }
        else
        {
            // A repeat moves to the next index with wraparound, so the view always changes. For
            // example, previous 3 and a roll of 3 gives (3 + 1) % 4 = 0, which makes the camera
            // after the previous one twice as likely as the others.
            if (which == prevWhichCam)
            {
                which = (which + 1) % 4;
            }

            prevWhichCam = which;
        }

        if (which == 0) {
            // Center cam

            centerCameraPrefab.SetActive(true);
            centerCamAnim = centerCameraPrefab.GetComponentInChildren<Animator>();

            howMany = 3;
            // A second roll from 0 to 2 picks the center camera's move, and each branch clears the
            // other two bools so only one is set.
            which = UnityEngine.Random.Range(0, howMany);

            if (which == 0)
            {
                centerCamAnim.SetBool("forward", false);
                centerCamAnim.SetBool("zoomRight", false);
                centerCamAnim.SetBool("zoomLeft", true);
            }
            else
            if (which == 1)
            {
                centerCamAnim.SetBool("forward", false);
                centerCamAnim.SetBool("zoomLeft", false);
                centerCamAnim.SetBool("zoomRight", true);
            }
            else
            if (which == 2)
            {
                centerCamAnim.SetBool("zoomRight", false);
                centerCamAnim.SetBool("zoomLeft", false);
                centerCamAnim.SetBool("forward", true);
            }

            leftCameraPrefab.SetActive(false);
            rightCameraPrefab.SetActive(false);
            audienceCameraPrefab.SetActive(false);
            switchCameraRight.SetActive(false);
            switchCameraLeft.SetActive(false);

            currentActiveCamera = centerCameraPrefab.GetComponentInChildren<Camera>();			
        }
        else
        if (which == 1) {
            // Left cam
            leftCameraPrefab.SetActive(true);
            centerCameraPrefab.SetActive(false);
            rightCameraPrefab.SetActive(false);
            audienceCameraPrefab.SetActive(false);
            switchCameraRight.SetActive(false);
            switchCameraLeft.SetActive(false);

            currentActiveCamera = leftCameraPrefab.GetComponentInChildren<Camera>();						
        }
        else
        if (which == 2) {
            // Right cam
            rightCameraPrefab.SetActive(true);
            centerCameraPrefab.SetActive(false);
            leftCameraPrefab.SetActive(false);
            audienceCameraPrefab.SetActive(false);
            switchCameraRight.SetActive(false);
            switchCameraLeft.SetActive(false);

            currentActiveCamera = rightCameraPrefab.GetComponentInChildren<Camera>();						
        }
        else
        if (which == 3) {
            // Audience cam
            audienceCameraPrefab.SetActive(true);
            centerCameraPrefab.SetActive(false);
            leftCameraPrefab.SetActive(false);
            rightCameraPrefab.SetActive(false);
            switchCameraRight.SetActive(false);
            switchCameraLeft.SetActive(false);

            currentActiveCamera = audienceCameraPrefab.GetComponentInChildren<Camera>();			
        }
    }

    void Update()
    {
        // finishedFadingText can only become true in the PLAYING state, so returning early never
        // skips the song start.
        if (finishedFadingText)
        {
            return;
        }

        if (sceneState == SceneState.PLAYING_DANCE_WITH_ME_ST)
        {
            if (doFadeInText)
            {
                // Render's result ends the fade once it reports true.
                finishedFadingText = textFader.Render(5);
            }
        }
        else
        if (sceneState == SceneState.START_DANCE_WITH_ME_ST)
        {
            // The state moves to PLAYING in the same call, so this runs once.
            audio.PlayOneShot(danceWithMeSong);
            sceneState = SceneState.PLAYING_DANCE_WITH_ME_ST;
        }
    }


}
