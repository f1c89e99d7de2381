/*
 * Stores four known boolean settings as strings in a dictionary, starting from defaults with music
 * on and the rest off, and reads or writes them as name=value lines in config.props under a given
 * folder. Reading only overrides keys that already exist, and only with a value of exactly true or
 * false, so unknown names and bad lines are dropped. Read and write errors are swallowed, leaving
 * the current values in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

/**
 * Configuration of boolean properties in text format.
 * The format of the text file is:
 *
 * <prop> = <value>
 *
 * Where <prop> is a boolean property and <value> is 'true' or 'false'
 */
internal class PropertyConfig {
	
	public const string USER_PLAYED_ALL_KEY = "userPlayedAll";
	public const string SELECTED_ALL_KEY    = "selectedAll";
	public const string SHOW_VIDEO_KEY      = "showVideo";
	public const string MENU_MUSIC_ON_KEY   = "menuMusicOn";
	
	private const string FILE_NAME = "config.props";
	
	private IDictionary<string, Property> properties   = new Dictionary<string, Property>();
	
	private char[] separators  = {'='};
		
	private PropertyConfig() {
		properties[USER_PLAYED_ALL_KEY] = new Property(USER_PLAYED_ALL_KEY, "false");
		properties[SELECTED_ALL_KEY]    = new Property(SELECTED_ALL_KEY, "false");
		properties[SHOW_VIDEO_KEY]      = new Property(SHOW_VIDEO_KEY, "false");
		properties[MENU_MUSIC_ON_KEY]   = new Property(MENU_MUSIC_ON_KEY, "true");
	}
	
	public static PropertyConfig me = new PropertyConfig();
	
	public static PropertyConfig Instance {
		get {
			return me;
		}
	}
	
	private string Get(string name) {
		if (properties.ContainsKey(name)) {
			return properties[name].value;
		}
		return null;
	}
	
	/// <summary>
	/// Unknown keys are ignored, so SetBool cannot add new properties.
	/// </summary>
	private void Set(string key, string value) {
		if (properties.ContainsKey(key)) {
			properties[key].value = value;
		}
	}
	
	/// <summary>
	/// An unknown key, or any value other than the exact string true, gives false.
	/// </summary>
	public bool GetBool(string name) {
		if (Get(name) != null) {
			return Get(name) == "true";
		}
		return false;
	}
	
	public void SetBool(string key, bool b) {
		if (b) {
			Set(key, "true");
		} else {
			Set(key, "false");
		}
	}
	
	private Property Parse(string line) {
		Property property = null;

		// Splits on every '=' but uses only the first two parts, so a=b=c yields name a and value
		// b. Both parts are trimmed, so " showVideo = true " is accepted.
		string[] str = line.Split(separators);
		if (str.Length > 1) {
			string name = str[0].Trim();
			string value = str[1].Trim();
			property = new Property(name, value);
		}

		return property;
	}
	
	public void ReadConfig(string basePath) {
		
		try {
			if (File.Exists(basePath + Path.DirectorySeparatorChar + FILE_NAME)) {
				using (StreamReader sr = new StreamReader(basePath + Path.DirectorySeparatorChar + FILE_NAME)) {

					string line = sr.ReadLine();
					while (line != null) {
						
						Property property = Parse(line);
						// Matching is case-sensitive, so a value of True or a name of SHOWVIDEO is
						// skipped.
						if (property != null && properties.ContainsKey(property.name) && property.IsValid()) {
							properties[property.name].value = property.value;
						}

						line = sr.ReadLine();
					}
				}
			}
		} catch (Exception) {
		}
	}
	
	public void WriteConfig(string basePath) {
		
		try {
			// Overwrites the whole file with one line per property, each ending in a newline.
			using (StreamWriter sw = new StreamWriter(basePath + Path.DirectorySeparatorChar + FILE_NAME)) {
				StringBuilder sb = new StringBuilder();
				ICollection<string> keys = properties.Keys;
				foreach (string key in keys) {
					Property property = properties[key];
					sb.Append(property.ToString()).Append('\n');
				}
				sw.Write(sb.ToString());
			}
		} catch (Exception) {
		}
	}
	
	public override string ToString() {
		StringBuilder sb = new StringBuilder();
		ICollection<string> keys = properties.Keys;
		foreach (string key in keys) {
			Property property = properties[key];
			sb.Append(property.ToString()).Append('\n');
		}
		return sb.ToString();
	}

	private class Property {
		
		public string name;
		
		public string value;
		
		public Property() {
		}
		
		public Property(string name, string value) {
			this.name  = name;
			this.value = value;
		}
		
		public bool IsValid() {
			if (value != null) {
				if (value == "true" || value == "false") {
					return true;
				}
				return false;
			}
			return false;
		}
		
		public override string ToString() {
			return name + "=" + value;
		}
	}
}
