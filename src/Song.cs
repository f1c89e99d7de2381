/// <summary>
/// One playlist entry; Level is the scene loaded to play it.
/// </summary>
public class Song {
	
	// Song name
	private string name;
	
	// Flag to indicate if the user played the song
	private bool played;
	
	// Level in the game where song may be played
	private int level;
	
	// Duration of song in seconds
	private int duration;
	
	public Song() {
	}
	
	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}
	
	public bool Played {
		get {
			return played;
		}
		set {
			played = value;
		}
	}
	
	public int Level {
		get {
			return level;
		}
		set {
			level = value;
		}
	}
	
	public int Duration {
		get {
			return duration;
		}
		set {
			duration = value;
		}
	}
	
	public override string ToString() {
		return "name=" + name + ",played=" + played + ",level=" + level +
			",duration=" + duration;
	}	
}
