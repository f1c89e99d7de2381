/*
 * Holds the one shared game state: the songs chosen for a concert, which song images and monitors
 * were clicked, and four flags that are saved to a property file through PropertyConfig. The
 * constructor loads the saved flags when the static instance is created. Each click setter then
 * checks whether enough has been chosen and may turn selectedAll or showVideo on; neither flag is
 * ever set back to false here. WriteConfig must be called for the four flags to survive a restart,
 * and click flags start false on every run.
 */
using System.Collections.Generic;
using UnityEngine;

public class Config {
	
	private PropertyConfig propConfig;
	
	private bool playAll;
	
	// Track whether we have clicked song image.
	private bool garnonoClicked  = false;
	private bool michelleClicked = false;
	private bool marisaClicked   = false;
	private bool carlClicked     = false;
	
	// Track whether we have played monitor video.
	private bool arcJourneyMonitorClicked = false, mosMonitorClicked = false, ooyMonitorClicked = false,
		thankYouMonitorClicked = false, hopeMonitorClicked = false, dwmMonitorClicked = false;
	
	// Play the full set option
	private bool userPlayedAll;
	
	private bool showVideo;
	
	private bool menuMusicOn;
	
	private bool selectedAll;
	
	// List of songs we will play, if play all is not selected
	private IList<Song> selectedSongs = new List<Song>();
	
	public Config() {
		garnonoClicked = false;
		michelleClicked = false;
		marisaClicked = false;
		carlClicked = false;
		arcJourneyMonitorClicked = mosMonitorClicked = ooyMonitorClicked = thankYouMonitorClicked =
			hopeMonitorClicked = dwmMonitorClicked = false;
		
		propConfig = PropertyConfig.Instance;
		
		// Reads the saved file before the four flags are copied out. A missing or unreadable file
		// keeps PropertyConfig's defaults, so music starts on and the other flags start off.
		propConfig.ReadConfig(Application.persistentDataPath);
		showVideo = propConfig.GetBool(PropertyConfig.SHOW_VIDEO_KEY);
		menuMusicOn = propConfig.GetBool(PropertyConfig.MENU_MUSIC_ON_KEY);
		userPlayedAll = propConfig.GetBool(PropertyConfig.USER_PLAYED_ALL_KEY);
		selectedAll = propConfig.GetBool(PropertyConfig.SELECTED_ALL_KEY);
	}
	
	/// <summary>
	/// Created by the static initializer, so the file is read once per run and every caller shares
	/// this object.
	/// </summary>
	private static Config me = new Config();
	
	// Levels
	public static int MENU_LEVEL = 0,
		ARC_JOURNEY_LEVEL = 1,
		MAN_OF_SORROWS_LEVEL = 2,
		ONLY_ONE_YOU_LEVEL = 3,
		THANK_YOU_LEVEL = 4,
		HOPE_LEVEL = 5,
		DANCE_WITH_ME_LEVEL = 6,
		SPACE_LEVEL = 7,
		ALTAR_LEVEL = 8,
		NEWS_LEVEL = 9,
		OFFERS_LEVEL = 10,
		VIDEO_LEVEL = 11;
	
	/// <summary>
	/// MIN_FONT_SIZE is taken from DEFAULT_FONT_SIZE, so any size below 30 is raised to the
	/// default.
	/// </summary>
	public static int MAX_FONT_SIZE = 100,
		DEFAULT_FONT_SIZE = 30,
		MIN_FONT_SIZE = DEFAULT_FONT_SIZE;
	
	// Avoid song title overlap
	public static int MAX_SONGS = 6;
	
	public static Config Instance {
		get {
			return me;
		}
	}
	
	public bool PlayAll {
		get {
			return playAll;
		}
		set {
			playAll = value;
		}
	}
	
	public IList<Song> SelectedSongs {
		get {
			return selectedSongs;
		}
	}
	
	public void AddSelectedSong(Song song) {
		selectedSongs.Add(song);
	}
	
	public void Clear() {
		selectedSongs.Clear();
	}
	
	/// <summary>
	/// Example: 12 becomes 30, 150 becomes 100, and 50 is returned unchanged.
	/// </summary>
	public static int ClampFontSize(int fontSize) {
		if (fontSize < MIN_FONT_SIZE)
			fontSize = MIN_FONT_SIZE;
		if (fontSize > MAX_FONT_SIZE)
			fontSize = MAX_FONT_SIZE;
		return fontSize;
	}
	
	/// <summary>
	/// Moves the concert from the running scene to the next selected song. Example: with levels 1,
	/// 3 and 5 selected and scene 3 loaded, the index is 2 and level 5 loads; from scene 5 the
	/// index is 3, equal to Count, so the menu loads. With one song or none the menu always loads.
	/// If a level appears twice, the last match decides.
	/// </summary>
	public void LoadNextLevel() {
		if (SelectedSongs.Count > 1) {
			int currentLevel = Application.loadedLevel;
			// A scene not in the list leaves the index at -1, which loads the menu.
			int nextSongIndex = -1;
			for (int i = 0; i < SelectedSongs.Count; i++) {
				if (currentLevel == SelectedSongs[i].Level) {
					nextSongIndex = i + 1;
				}
			}
			if (nextSongIndex >= 0 && nextSongIndex < SelectedSongs.Count) {
				Application.LoadLevel(SelectedSongs[nextSongIndex].Level);
			} else {
				Application.LoadLevel(MENU_LEVEL);
			}
		} else {
			Application.LoadLevel(MENU_LEVEL);
		}
	}
	
	public bool GarnonoClicked {
		set {
			garnonoClicked = value;
			CheckSelectedAll();
		}
	}
	
	public bool MichelleClicked {
		set {
			michelleClicked = value;
			CheckSelectedAll();
		}
	}
	
	public bool MarisaClicked {
		set {
			marisaClicked = value;
			CheckSelectedAll();
		}
	}
	
	public bool CarlClicked {
		set {
			carlClicked = value;
			CheckSelectedAll();
		}
	}
	
	public bool ArcJourneyMonitorClicked {
		set {
			arcJourneyMonitorClicked = value;
			CheckSelectedAll();
			CheckShowVideo();
		}
	}
	
	public bool MosMonitorClicked {
		set {
			mosMonitorClicked = value;
			CheckSelectedAll();
			CheckShowVideo();
		}
	}
	
	public bool OoyMonitorClicked {
		set {
			ooyMonitorClicked = value;
			CheckSelectedAll();
			CheckShowVideo();
		}
	}
	
	public bool ThankYouMonitorClicked {
		set {
			thankYouMonitorClicked = value;
			CheckSelectedAll();
			CheckShowVideo();
		}
	}
	
	public bool HopeMonitorClicked {
		set {
			hopeMonitorClicked = value;
			CheckSelectedAll();
			CheckShowVideo();
		}
	}
	
	public bool DwmMonitorClicked {
		set {
			dwmMonitorClicked = value;
			CheckSelectedAll();
			CheckShowVideo();
		}
	}
	
	public bool UserPlayedAll {
		get {
			return userPlayedAll;
		}
		set {
			userPlayedAll = value;
			CheckShowVideo();
		}
	}
	
	private bool AtLeastOneMonitorClicked() {
		if (arcJourneyMonitorClicked || mosMonitorClicked || ooyMonitorClicked ||
		    thankYouMonitorClicked || hopeMonitorClicked || dwmMonitorClicked) {
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Only ever sets selectedAll to true, so clearing a click later does not turn it off, and once
	/// saved it stays on.
	/// </summary>
	private void CheckSelectedAll() {
		if (garnonoClicked && michelleClicked && marisaClicked && carlClicked && AtLeastOneMonitorClicked()) {
			selectedAll = true;
		}
	}
	
	/// <summary>
	/// Needs every monitor, not just one, plus a finished full play; like selectedAll, it is never
	/// reset to false here.
	/// </summary>
	private void CheckShowVideo() {
		if (userPlayedAll && arcJourneyMonitorClicked && mosMonitorClicked &&
		    ooyMonitorClicked && thankYouMonitorClicked && hopeMonitorClicked &&
		    dwmMonitorClicked) {
			showVideo = true;	
		}
	}
	
	/// <summary>
	/// Returns true in three cases: the saved or earlier-set flag, the click condition holding
	/// right now, or a completed full play.
	/// </summary>
	public bool ShowCreditsButton() {
		if (selectedAll) {
			return true;
		}
		
		if (garnonoClicked && michelleClicked && marisaClicked && carlClicked && AtLeastOneMonitorClicked()) {
			return true;
		}
		
		if (userPlayedAll) {
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Also rechecks the full condition, so the button can appear in the same run even before a
	/// setter has stored showVideo.
	/// </summary>
	public bool ShowVideo() {
		if (showVideo) {
			return true;
		}
		
		if (userPlayedAll && arcJourneyMonitorClicked && mosMonitorClicked &&
		    ooyMonitorClicked && thankYouMonitorClicked && hopeMonitorClicked &&
		    dwmMonitorClicked) {
			return true;
		}
		
		return false;
	}
	
	public bool MenuMusicOn {
		get {
			return menuMusicOn;
		}
		set {
			menuMusicOn = value;
		}
	}
	
	/// <summary>
	/// Only these four flags are saved; the selected songs and the click flags are not.
	/// </summary>
	public void WriteConfig() {
		propConfig.SetBool(PropertyConfig.USER_PLAYED_ALL_KEY, userPlayedAll);		
		propConfig.SetBool(PropertyConfig.MENU_MUSIC_ON_KEY, menuMusicOn);
		propConfig.SetBool(PropertyConfig.SHOW_VIDEO_KEY, showVideo);
		propConfig.SetBool(PropertyConfig.SELECTED_ALL_KEY, selectedAll);
		propConfig.WriteConfig(Application.persistentDataPath);
	}
	
	public override string ToString() {
		return "playAll=" + playAll +
			"garnonoClicked=" + garnonoClicked + ",michelleClicked=" + michelleClicked + 
			",marisaClicked=" + marisaClicked + ",carlClicked=" + carlClicked +
			",showVideo=" + showVideo + ",menuMusicOn=" + menuMusicOn;
	}
}
