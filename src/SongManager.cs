/*
 * Adds up the durations of the configured songs plus PADDING, then plays the list in order and
 * repeats the whole list every totalTime seconds. Alongside the music, it fades a caption in and
 * then out once.
 */
using UnityEngine;
using System.Collections; 
using System.Collections.Generic; 

public class SongManager : MonoBehaviour {
	#region Members
	private const int PADDING = 2;
	
	public AudioClip[] songs;
	public GUISkin guiSkin; 
	
	private Config config;
	private int totalTime; 
	private Camera songCamera;
	private float minCamY;
	private float maxCamY;
	private Vector3 position; 
	private bool playSongs;
	enum State { LERP_UP_ST, LERP_DOWN_ST }
	State state;
	enum TextState { FADEIN_ST, FADEOUT_ST, DONE_ST } 
	TextState textState; 
	bool startFadeIn;
	bool startFadeOut; 
	bool doneFadingIn;
	bool doneFadingOut; 
	TextFade textFade; 
	Color guiColor;
	GUIText guiText; 
	#endregion 
	
	#region Private methods 
	/// <summary>
	/// Waits when seconds before switching Update into the fade-in state, with alpha starting at 0.
	/// </summary>
	private IEnumerator CoStartFadeInText(int when) {   
		yield return new WaitForSeconds(when);
		startFadeIn = true; 
		textState = TextState.FADEIN_ST; 
		textFade.ResetAlpha(0);
	}
	#endregion 
	
	#region Private monoobehaviour methods
	void Start () {
		
		state = State.LERP_UP_ST;
		textState = TextState.DONE_ST;
		startFadeIn = false;
		startFadeOut = false;
		doneFadingIn = false;
		doneFadingOut = false; 
		config = Config.Instance;
		
		IList<Song> songList = config.SelectedSongs;
		totalTime = 0; 
		
		foreach ( Song s in songList ) 
		{ 
			totalTime += s.Duration; 
		} 
		
		// Pad the song duration 
		totalTime += SongManager.PADDING; 

		guiText = GetComponentInChildren<GUIText>();
		if ( guiText ) 
		{ 
			guiColor = guiText.color;
			guiColor.a = 0;
			guiColor.r = 0;
			guiColor.g = 1;
			guiColor.b = 1;
			guiText.text = "Presenting";
			guiText.color = guiColor; 
	
			guiText.text = "Join me in worshipping the Lord";
			textFade = new TextFade (guiText, 0f);
			StartCoroutine(CoStartFadeInText(1));
		} 

		songCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;

		StartPlaySongs(); 
	} 

	private void StartPlaySongs() { 
		// Playback starts only if the songs add up to more than zero seconds. For example, songs
		// of 30 and 45 seconds give a totalTime of 77, so the loop repeats every 77 seconds.
		if ( totalTime > SongManager.PADDING ) 
		{ 
			playSongs = true; 
			
			position = songCamera.transform.position;
			minCamY = songCamera.transform.position.y - 1; 
			maxCamY = songCamera.transform.position.y + 1; 
			position.y = minCamY;
			
			InvokeRepeating("LoopSongs", 0, totalTime);
		} 
	}
	private void StopAllSongs()
	{
		CancelInvoke();  
		StopCoroutine("PlaySong"); 
		audio.Stop();
		playSongs = false; 
	} 
	private void LoopSongs()
	{ 
		int delay = 0, song = 0;
		
		IList<Song> list = config.SelectedSongs; 
		for ( int i = 0; i < list.Count; ++i ) 
		{ 
			if ( i > 0 ) 
			{ 
				// Each song's delay is the sum of the durations before it. With the example above,
				// the second song starts at 30 seconds.
				delay += list[i-1].Duration; 
			} 
			Song s = list[i];
			// Level counts from 1, while the songs array counts from 0.
			song = s.Level-1;
			StartCoroutine(PlaySong(delay, song));
		} 
	} 
	
	private IEnumerator PlaySong(int when, int which) {   
		
		yield return new WaitForSeconds(when);
		// Checking playSongs keeps delayed starts silent once StopAllSongs has cleared the flag.
		if ( playSongs ) 
			audio.PlayOneShot(songs[which]);
	} 
	
	/// <summary>
	/// The caption runs through FADEIN, then FADEOUT, then DONE. Alpha is reset at each switch, and
	/// nothing further happens once DONE is reached.
	/// </summary>
	private void Update () {
		if ( TextState.DONE_ST == textState )
			return; 
		
		if ( TextState.FADEIN_ST == textState ) {
			doneFadingIn = textFade.FadeIn(5);
			if ( doneFadingIn ) {
				textState = TextState.FADEOUT_ST; 
				textFade.ResetAlpha(1f);
			}
		}
		else if ( TextState.FADEOUT_ST == textState ) {
			
			doneFadingOut = textFade.FadeOut(2);
			if ( doneFadingOut ) {
				textState = TextState.DONE_ST ;
				textFade.ResetAlpha(0f); 
			}
		}			
	}
	#endregion 
}
