/*
 * Polls a URL through InfoRequester until one download succeeds, then shows the parsed text in a
 * moving label. Until then the label shows a fixed offline prayer text. When the label reports it
 * is done, the label is reset and ClosePrayerRequest is sent to the AltarManager found on the
 * object tagged MessageReceiver.
 */
using UnityEngine;
using System.Collections;

public class PrayerRequestLoader : MonoBehaviour {
	#region Public members 
	public string myUrl;
	public GUISkin guiSkin;
	#endregion 
	
	#region Private members 
	TextLabel textLabel;
	string offlinePrayers; 
	InfoRequester requester;
	AltarManager altarManager;
	#endregion 
	
	#region Properties
	public AltarManager AltarManager
	{
		set { altarManager = value; }
	}
	#endregion
	
	#region Monobehaviour methods
	void Start () {
		offlinePrayers = "Pastor Elden Morrow's prayer list is currently unavailable.  Join me then in the Lord's prayer: Our Father in heaven, hallowed be your name.  Let your Kingdom come.  Let your will be done, on earth as it is in heaven.  Give us today our daily bread.  And forgive us our debts, as we also forgive our debtors.  Let us not come into temptation, but deliver us from the evil one.";
		requester = new InfoRequester(guiSkin, myUrl);
		requester.OfflineInfo = offlinePrayers;
		textLabel = TextLabelFactory.Instance.CreateMovingText(guiSkin, string.Empty, true);
		textLabel.FontFactor = 1;
		GameObject receiver = GameObject.FindGameObjectWithTag("MessageReceiver");
		altarManager = receiver.GetComponent<AltarManager>();
		// The first request fires immediately, then repeats every RequestFrequencySecs until
		// CancelInvoke stops it.
		InvokeRepeating("MakePrayerRequest", 0, requester.RequestFrequencySecs);
	}
	
	void OnGUI () {
		if ( InfoRequester.RequestState.REQUESTED_ST == requester.State ) 
		{ 
			// Render returning true is treated as dismissal of the label.
			if ( textLabel.Render(requester.Info) ) 
			{ 
				textLabel.Reset();
				altarManager.SendMessage("ClosePrayerRequest");
			} 
			else 
			{ 
				textLabel.ScaleFontOnInput();
			} 
		} 
		else if ( textLabel.Render(offlinePrayers) ) 
		{ 
			textLabel.Reset();
			altarManager.SendMessage("ClosePrayerRequest");
		} 
		else 
		{ 
			textLabel.ScaleFontOnInput();
		} 
	}
	#endregion 
	
	#region Private methods 
	private void MakePrayerRequest()
	{ 
		WWW www = requester.MakeRequest();
		// MakeRequest may return null, in which case this tick starts no download.
		if ( null != www ) 
		{ 
			StartCoroutine(CoWaitForPrayers(www));
		} 
	}
	private IEnumerator CoWaitForPrayers(WWW www)
	{ 
		yield return www;
		
		if ( null == www.error )
		{ 
			if ( www.isDone ) 
			{ 
				// Polling stops only after the first download without an error. A failed download
				// leaves the repeating request running.
				CancelInvoke("MakePrayerRequest");
				requester.Info = www.text;
				requester.ParseRequest();
				requester.State = InfoRequester.RequestState.REQUESTED_ST;
			} 
		}
	}
	#endregion 
}
