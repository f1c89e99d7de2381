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
		// A request still in flight when another one loaded the bundle shows nothing more.
		if (assetBundle == null && string.IsNullOrEmpty(www.error) && www.isDone) {
			CancelInvoke("RequestAssets");
			// Shows the bundle's main asset and hides this scene's camera in its place.
			assetBundle = www.assetBundle;
			GameObject.Instantiate(assetBundle.mainAsset);
			sceneCamera.gameObject.SetActive(false);
		}
		www.Dispose();
	}
	
	// The bundle is unloaded with the scene, so the next visit can load it again.
	private void OnDestroy() {
		if (assetBundle != null) {
			assetBundle.Unload(false);
		}
	}
}
