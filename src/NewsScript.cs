/*
 * Shows a news text fetched from myUrl, polling every RequestFrequencySecs until one request
 * succeeds, with an offline message shown until then. OnGUI renders the text that matches the
 * requester state and returns to the menu when Render reports true.
 */
using System.Collections;
using UnityEngine;

public class NewsScript : MonoBehaviour {
	
	public string myUrl;
	
	// Optional, but good design dictates being able to set skins
	public GUISkin guiSkin;
	
	private TextLabel textLabel;

	private InfoRequester requester;
	
	void Start () {
		ScreenHelper.SetAutoRotation();
		requester = new InfoRequester(guiSkin, myUrl);
		requester.OfflineInfo = "Jonas Wren's News is currently offline.";
		
		textLabel = TextLabelFactory.Instance.CreateMovingText(guiSkin, "Jonas Wren News", true);
		textLabel.FontFactor = 1.0f;
		InvokeRepeating("MakeNewsRequest", 0.0f, requester.RequestFrequencySecs);
	}
	
	void MakeNewsRequest() {
		WWW www = requester.MakeRequest();
		if (www != null) {
			StartCoroutine(CoWaitForNews(www));
		}
	}
	
	IEnumerator CoWaitForNews(WWW www) {
		yield return www; 
		// Both an empty error and isDone are required. On success, polling stops and the parsed
		// text is shown from the next GUI pass.
		if (string.IsNullOrEmpty(www.error) && www.isDone) {
			CancelInvoke("MakeNewsRequest");
			// Cache the information
			requester.Info = www.text;
			requester.ParseRequest();
			requester.State = InfoRequester.RequestState.REQUESTED_ST;
		}
	}
	
	void OnGUI() {
		if (requester.State == InfoRequester.RequestState.REQUESTED_ST) {
			if (textLabel.Render(requester.Info)) {
				textLabel.Reset();
				Application.LoadLevel(Config.MENU_LEVEL);
			} else {
				textLabel.ScaleFontOnInput();
			}
		} else {
			if (textLabel.Render(requester.OfflineInfo)) {
				textLabel.Reset();
				Application.LoadLevel(Config.MENU_LEVEL);
			} else {
				textLabel.ScaleFontOnInput();
			}
		}
	}
}
