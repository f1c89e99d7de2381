/*
 * Draws the main menu with immediate-mode GUI: a scrolling column of song image toggles, a music
 * toggle and a column of option buttons inside one window. Start builds the song items from the
 * inspector images and gives the first six fixed names and durations, so at least six images are
 * required. Each OnGUI pass recomputes the layout from the screen size and redraws the window,
 * unless the About prefab is showing. Concert and Altar copy the selected items into Config's
 * playlist as Song objects before loading a scene, and Exit saves Config before quitting.
 */
using System.Collections.Generic;
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	// Texture for each song
	public Texture[] songImages;
	
	// GUISkin - used for fonts, boxes, buttons, Sliders etc.
	public GUISkin guiSkin;
	
	public GUISkin guiSkin2;
	
	// Screen initialization occurs in Awake(), so variables must be initialized
	// here, in Start(), or else values are not initialized to what you expect.
	private IList<SongItem> songs;
	
	// Scroll position of songs on left
	private Vector2 scrollPosition;
	
	// Dimensions of window
	private Rect rect;
	
	// De/select songs
	private const string SELECT_TXT = "Select All", DESELECT_TXT = "Deselect All";
	
	// Button dimensions
	private float buttonWidth, buttonHeight;
	
	// Dimensions of song button
	private float imageWidth, imageHeight;
	
	private float windowX, windowY, windowWidth, windowHeight;
	
	private bool deselect;
	
	// De/select all button text
	private string selectDeselectButtonText;
	
	private int prevNumSelected;
	
	public GameObject aboutGarnonoPrefab;
	
	private Object aboutGarnonoPrefabInstance;
	
	private Camera mainCamera;
	
	private ScreenFader fader;
	
	private Rect menuArea;
	
	private Config config;
	
	private ScreenOrientation screenOrientation;
	
	private bool musicOn, prevMusicOn;
	
	private float musicOnBtnWidth;
	
	/// <summary>
	/// Undoes the About button: it fades in again, destroys the prefab instance and turns the main
	/// camera back on. It does nothing if no instance is open. Setting the field to null lets OnGUI
	/// draw the menu again.
	/// </summary>
	public void DestroyAboutMePrefabInstance() {
		if (aboutGarnonoPrefabInstance != null) {
			fader.duration = 2;
			fader.FadeIn();
			GameObject.Destroy(aboutGarnonoPrefabInstance);
			aboutGarnonoPrefabInstance = null;
			mainCamera.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// The window spans the full width, so windowX works out to 0, and it starts 5% down from the
	/// top. Example on a 1080x1920 screen: windowY is 96, the menu area ends at 1632, buttons are
	/// 270 by 153.6, and the music toggle is 67.5 square.
	/// </summary>
	void CalculateScreenExtents() {
		float width = Screen.width;
		float height = Screen.height;
		windowWidth = width;
		windowX = width * 0.5f - windowWidth * 0.5f;
		windowY = height * 0.05f;
		windowHeight = height;
		rect.xMin = windowX;
		rect.yMin = windowY;
		rect.xMax = windowWidth;
		rect.yMax = windowHeight;
		
		menuArea.xMin = windowX;
		menuArea.yMin = windowY;
		menuArea.xMax = windowWidth;
		menuArea.yMax = windowHeight * 0.85f;
		
		buttonWidth = width * 0.25f;
		buttonHeight = height * 0.08f;
		musicOnBtnWidth = buttonWidth * 0.25f;
	}
	
	
	// Used by Facebook -------
	void InitDelegate() {
	}
	
	/// <summary>
	/// Setting timeScale to 0 pauses time-based updates while the game is hidden; setting it to 1
	/// restores normal speed when the game is shown again.
	/// </summary>
	void HideDelegate(bool isGameShown) {
		if (!isGameShown) {
        	// pause the game - we will need to hide/show our game now
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}
	
	private void InitializeFacebook() {
		FB.Init(InitDelegate, HideDelegate);
	}
	
	// -------------------------
	
	private void Start() {
		config = Config.Instance;
		
		// Volume is set to 1 or 0 rather than stopping the audio, so playback continues silently
		// when music is off.
		musicOn = prevMusicOn = config.MenuMusicOn;
		if (musicOn) {
			audio.volume = 1.0f;
		} else {
			audio.volume = 0.0f;
		}		
		songs = new List<SongItem>(songImages.Length);
		
		// Build up list of songs from song images
		foreach (Texture image in songImages) {
			SongItem song = new SongItem();
			song.Image = image;
			songs.Add(song);
		}
		// Indices 0 to 5 must exist; with fewer than six images this throws.
		songs[0].Name = "Arc Journey";
		songs[0].Duration = 116;
		songs[1].Name = "Man of Sorrows";
		songs[1].Duration = 226;
		songs[2].Name = "Only One You";
		songs[2].Duration = 199;
		songs[3].Name = "Thank You";
		songs[3].Duration = 330;
		songs[4].Name = "Hope";
		songs[4].Duration = 254;
		songs[5].Name = "Dance With Me";
		songs[5].Duration = 434;
		
		// Dimensions of window
		rect = new Rect();
		menuArea = new Rect();
		CalculateScreenExtents();
		
		// Image of 1st song
		imageWidth = songs[0].Image.width;
		// The first image's size sets the button width for every song and the width of the scroll
		// view.
		imageHeight = songs[0].Image.height;
		buttonWidth = Screen.width * 0.25f;
		buttonHeight = Screen.height * 0.10f;
		
		// Initially we are not deselected
		deselect = false;
		selectDeselectButtonText = SELECT_TXT;
		
		prevNumSelected = 0;
		
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera").camera;
		
		fader = GetComponent<ScreenFader>();
		
		ScreenHelper.SetPortaitOrientation();
		screenOrientation = Screen.orientation;
	}
	
	void SongListItem(SongItem song) {
		// Drawn as a toggle in button style, so a click flips Selected and the pressed look shows
		// the choice.
		song.Selected = GUILayout.Toggle(song.Selected, song.Image, "Button", GUILayout.Width(imageWidth));
	}
	
	void SongList() {
		GUILayout.BeginVertical(GUI.skin.GetStyle("box"));
		scrollPosition = GUILayout.BeginScrollView(scrollPosition,
			false, false,
			guiSkin2.GetStyle("horizontalscrollbar"),
			guiSkin2.GetStyle("verticalscrollbar"),
			GUILayout.Width(imageWidth + 0.35f * imageWidth));
		
		int numSelected = 0;
		for (int i = 0; i < songs.Count; i++) {
			SongListItem(songs[i]);
			if (songs[i].Selected) {
				numSelected++;
			}
		}
		// The label changes only when the count changes. Selecting every item by hand shows
		// Deselect All, and dropping one shows Select All again.
		if (numSelected != prevNumSelected) {
			prevNumSelected = numSelected;
			if (numSelected == songs.Count) {
				deselect = true;
				selectDeselectButtonText = DESELECT_TXT;
			} else {
				deselect = false;
				selectDeselectButtonText = SELECT_TXT;
			}
		}
		
		GUILayout.EndScrollView();
		GUILayout.EndVertical();
	}
	
	void CheckSound() {
		// Drawn from prevMusicOn. A change is passed to Config and the volume, but it is saved
		// only when Exit writes the config.
		musicOn = GUILayout.Toggle(prevMusicOn, string.Empty, GUI.skin.GetStyle("button"), GUILayout.Width(musicOnBtnWidth), GUILayout.Height(musicOnBtnWidth));
		if (musicOn != prevMusicOn) {
			config.MenuMusicOn = musicOn;
			if (musicOn) {
				audio.volume = 1.0f;
			} else {
				audio.volume = 0.0f;
			}
		}
		prevMusicOn = musicOn;
	}
	
	/// <summary>
	/// Rebuilds Config's playlist from scratch. Each level is the item index plus one, so item 0
	/// maps to ARC_JOURNEY_LEVEL. Example: selecting items 1 and 3 gives songs on levels 2 and 4,
	/// in list order.
	/// </summary>
	void AddSongsToPlayList() {
		config.Clear();
		for (int i = 0; i < songs.Count; i++) {
			if (songs[i].Selected) {
				Song s = new Song();
				s.Name = songs[i].Name;
				s.Duration = songs[i].Duration;
				s.Level = i + 1;
				config.AddSelectedSong(s);
			}
		}
	}
	
	void HandleConcertOption() {
		
		AddSongsToPlayList();
		
		// With nothing selected, the click does nothing.
		if (config.SelectedSongs.Count > 0) {
			Application.LoadLevel(config.SelectedSongs[0].Level);
		}
	}
	
	void HandleSelectDeselectOption() {
		if (deselect) {
			// Deselect all with single click
			for (int i = 0; i < songs.Count; i++) {
				songs[i].Selected = false;
			}
			deselect = false;
			selectDeselectButtonText = SELECT_TXT;
		} else {
			// Select all with single click
			for (int i = 0; i < songs.Count; i++) {
				songs[i].Selected = true;
			}
			deselect = true;
			selectDeselectButtonText = DESELECT_TXT;
		}
	}
	
	void HandlePlayAltarMode() {
		
		AddSongsToPlayList();
		
		// Loads the altar scene even when the playlist is empty.
		Application.LoadLevel(Config.ALTAR_LEVEL);
	}
	
	void HandleOffersOption() {
		Application.LoadLevel(Config.OFFERS_LEVEL);
	}
	
	void HandleNewsOption() {
		Application.LoadLevel(Config.NEWS_LEVEL);
	}
	
	// A spacer between boxes in vertical space
	void Spacer() {
		GUILayout.BeginVertical(GUI.skin.GetStyle("box"));
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
	}
	
	// Buttons to the right for 3 different options
	void Options() {
		GUILayout.BeginVertical(GUI.skin.GetStyle("box"));
		if (GUILayout.Button("Concert", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			HandleConcertOption();
		}
		if (GUILayout.Button("Altar", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			HandlePlayAltarMode();
		}
		if (GUILayout.Button(selectDeselectButtonText, guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			HandleSelectDeselectOption();
		}
		if (GUILayout.Button("Exit", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			config.WriteConfig();
			Application.Quit();
		}
		if (GUILayout.Button("About", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			fader.duration = 2;
			fader.FadeIn();
			// The main camera stays off while the About prefab is up; DestroyAboutMePrefabInstance
			// turns it back on.
			mainCamera.gameObject.SetActive(false);
			aboutGarnonoPrefabInstance = GameObject.Instantiate(aboutGarnonoPrefab);
		}
		if (GUILayout.Button("Offers", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			HandleOffersOption();
		}
		if (GUILayout.Button("News", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
			HandleNewsOption();
		}
		
		if (config.ShowCreditsButton()) {
			if (GUILayout.Button("Credits", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
				// Clearing the playlist means a later LoadNextLevel finds no songs and returns to
				// the menu.
				config.Clear();
				Application.LoadLevel(Config.SPACE_LEVEL);
			}
		}
		
		if (config.ShowVideo()) {
			if (GUILayout.Button("Meh", guiSkin2.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight))) {
				Application.LoadLevel(Config.VIDEO_LEVEL);
			}
		}
		
		GUILayout.EndVertical();
	}
	
	void CreateWindow(int windowId) {
		
		// Entire window is 3 columns than 3 rows - add spaces to make it centered
		GUILayout.BeginArea(menuArea);
		GUILayout.BeginHorizontal(GUI.skin.GetStyle("box"), GUILayout.Width(imageWidth));
		// The order of these calls sets the left-to-right placement: two spacers, the music
		// toggle, the song list, a spacer, then the options column.
		Spacer();
		Spacer();
		CheckSound();
		SongList();
		Spacer();
		Options();
		
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
	}

	void OnGUI() {
		// While the About prefab is open, nothing is drawn here, so its own content has the
		// screen.
		if (aboutGarnonoPrefabInstance == null) {
			if (Application.platform == RuntimePlatform.IPhonePlayer ||
				Application.platform == RuntimePlatform.Android) {
				// On phones the screen is forced back to portrait on every pass, even if the user
				// rotates the device.
				if (Screen.orientation != ScreenOrientation.Portrait) {
					Screen.orientation = ScreenOrientation.Portrait;
				}
			}
			
			GUI.skin = guiSkin;
			
			// Recalculate on orientation change
			CalculateScreenExtents();
			screenOrientation = Screen.orientation;
			
			// Window id 2 is filled by CreateWindow, and the returned rect is kept in the field.
			rect = GUI.Window(2, rect, CreateWindow, "Etudes", GUI.skin.GetStyle("window"));
		}
	}
}
