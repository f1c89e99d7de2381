/*
 * Holds one menu entry's image, name, duration and selection flag. MenuScript toggles Selected and
 * copies the name and duration into a Song for the playlist.
 */
using UnityEngine;

public class SongItem {
	
	private string name;
	
	private Texture image;
	
	private bool selected;
	
	private int duration;
	
	public SongItem() {
	}
	
	public string Name {
		get {
			return name;
		}
		set {
			name = value;
		}
	}
	
	public Texture Image {
		get {
			return image;
		}
		set {
			image = value;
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
	
	public bool Selected {
		get {
			return selected;
		}
		set {
			selected = value;
		}
	}
}
