using UnityEngine;

/// <summary>
/// The altar's hub on the MessageReceiver object: opens the prayer list or the Bible, one at a
/// time, closes them when they report back, and returns to the menu.
/// </summary>
public class AltarManager : MonoBehaviour {
	#region Public members 
	public GameObject prayerRequestPrefab;
	public GameObject biblePrefab;
	public GUISkin guiSkin;
	#endregion 
	
	#region Private members 
	Object currentPrefabInstance;
	float buttonWidth;
	float buttonHeight;
	#endregion 
	
	#region Public methods
	/// <summary>
	/// Sent by PrayerRequestLoader when its Back is pressed.
	/// </summary>
	public void ClosePrayerRequest()
	{
		DestroyPrefabInstance();
	}
	
	/// <summary>
	/// Sent by BibleBooksHandler when its Back is pressed.
	/// </summary>
	public void CloseBible()
	{
		DestroyPrefabInstance();
	}
	#endregion 
	
	#region Monobehaviour methods
	void Start () {
		ScreenHelper.SetAutoRotation();
		currentPrefabInstance = null;
	}
	
	/// <summary>
	/// The options show only while neither the prayer list nor the Bible is open.
	/// </summary>
	void OnGUI () {
		if ( null != currentPrefabInstance ) 
			return;
		
		GUI.skin = guiSkin;
		buttonWidth = Screen.width * 0.25f;
		buttonHeight = Screen.height * 0.1f;
		
		GUILayout.BeginArea(new Rect(Screen.width - buttonWidth, 0, buttonWidth, Screen.height));
		if ( GUILayout.Button("Prayer Requests", guiSkin.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)) ) 
		{
			currentPrefabInstance = Instantiate(prayerRequestPrefab);
		}
		if ( GUILayout.Button("Bible", guiSkin.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)) ) 
		{
			currentPrefabInstance = Instantiate(biblePrefab);
		}
		if ( GUILayout.Button("Back to Etude Menu", guiSkin.GetStyle("button"), GUILayout.Width(buttonWidth), GUILayout.Height(buttonHeight)) ) 
		{
			Application.LoadLevel(Config.MENU_LEVEL);
		}
		GUILayout.EndArea();
	}
	#endregion 
	
	#region Private methods 
	private void DestroyPrefabInstance()
	{
		if ( null != currentPrefabInstance ) 
		{
			Destroy(currentPrefabInstance);
			currentPrefabInstance = null;
		}
	}
	#endregion 
}
