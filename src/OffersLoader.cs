using System.Collections;
using UnityEngine;

public class OffersLoader : MonoBehaviour {
	
	public string url;
	
	public string crcStr;
	
	public int version;
	
	public Camera sceneCamera;
	
	private uint crc;
	
	private bool checkCrc;
	
	private AssetBundle assetBundle;
	
	private void Start () {
		// If the crc for the asset is omitted or set to zero no CRC checking is performed.
		checkCrc = uint.TryParse(crcStr, out crc);
		// Retries every ten seconds until a bundle loads.
		InvokeRepeating("RequestAssets", 0.0f, 10.0f);
	}
	
	private void RequestAssets() {
		WWW www = null;
		// Clearing the cache forces a fresh download on every attempt.
		Caching.CleanCache();
    	if (checkCrc) {
    		www = WWW.LoadFromCacheOrDownload(url, version, crc);
    	} else {
			// Download the asset, everytime
    		www = WWW.LoadFromCacheOrDownload(url, version);
    	}
		if (www != null) {
			StartCoroutine(CoRequestAssets(www));
		}
	}
	
	private IEnumerator CoRequestAssets(WWW www) {
		yield return www;
		if (string.IsNullOrEmpty(www.error) && www.isDone) {
			CancelInvoke("RequestAssets");
			// Shows the bundle's main asset and hides this scene's camera in its place.
			GameObject.Instantiate(www.assetBundle.mainAsset);
			sceneCamera.gameObject.SetActive(false);
		}
	}
}
