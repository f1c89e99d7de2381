/*
 * Shows an offers text screen through InfoRequester and a moving text label, and returns to the
 * menu when the label's Render call reports true.
 */
using System.Collections;
using UnityEngine;

public class OffersScript : MonoBehaviour {

	public string myUrl;
	
	// Optional, but good design dictates being able to set skins
	public GUISkin guiSkin;
	
	private TextLabel textLabel;

	private InfoRequester requester;
	
	private void Start () {
		ScreenHelper.SetAutoRotation();
		requester = new InfoRequester(guiSkin, myUrl);
		requester.OfflineInfo = "Jonas Wren's offers are currently offline.";
		
		textLabel = TextLabelFactory.Instance.CreateMovingText(guiSkin, "Jonas Wren Offers", true);
		textLabel.FontFactor = 1.0f;
		
		// Info and state are set directly to the offline text, so OnGUI takes the REQUESTED_ST
		// branch and shows this message from the first pass.
		requester.Info = "Jonas Wren's offers are currently offline.";
		requester.State = InfoRequester.RequestState.REQUESTED_ST;
	}
	
	private void MakeOffersRequest() {
		WWW www = requester.MakeRequest();
		if (www != null) {
			StartCoroutine(CoWaitForOffers(www));
		}
	}
	
	private IEnumerator CoWaitForOffers(WWW www) {
		yield return www; 
		if (www.error == null) {
			if (www.isDone) {
				CancelInvoke("MakeOffersRequest");
				// Cache the information
				requester.Info = www.text;
				requester.ParseRequest();
				requester.State = InfoRequester.RequestState.REQUESTED_ST;
			}
		}
	}

	/// <summary>
	/// Until the state is REQUESTED_ST, OfflineInfo is rendered instead. Each pass where Render
	/// returns false lets ScaleFontOnInput adjust the font.
	/// </summary>
	private void OnGUI() {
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
