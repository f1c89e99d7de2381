using UnityEngine;

/// <summary>
/// Relays the main scene's teardown to whichever song collision handler, or the menu, sits on the
/// scene root.
/// </summary>
public class MainSceneMessageReceiver : MonoBehaviour {

	//call this when the main scene is destroyed
	// forwards this call to the collider the detected a collision with Cat and made something dance
	public void DestroyPrefabInstance(){
		// Only the first handler found gets the message; the checks run in this fixed order.
		if(arcJourneyCollisionHandler != null){
			arcJourneyCollisionHandler.SendMessage("DestroyPrefabInstance");
		}else if(mosCollisionHandler != null){
			mosCollisionHandler.SendMessage ("DestroyPrefabInstance");
		}else if(ooyCollisionHandler != null){
			ooyCollisionHandler.SendMessage ("DestroyPrefabInstance");
		}else if(thankYouCollisionHandler != null){
			thankYouCollisionHandler.SendMessage ("DestroyPrefabInstance");
		}else if(hopeCollisionHandler != null){
			hopeCollisionHandler.SendMessage ("DestroyPrefabInstance");
		}else if(dwmCollisionHandler != null){
			dwmCollisionHandler.SendMessage ("DestroyPrefabInstance");
		}else if(menuScript != null){
			menuScript.DestroyAboutMePrefabInstance();
		}
	}

	// Use this for initialization
	void Start () {
		// Each lookup yields null when that song's handler is absent, which the chain in
		// DestroyPrefabInstance relies on.
		GameObject sceneRoot = GameObject.FindGameObjectWithTag ("SceneRoot");
		arcJourneyCollisionHandler = sceneRoot.GetComponent<ArcJourneyCollisionHandler> ();
		mosCollisionHandler = sceneRoot.GetComponent<MosCollisionHandler> ();
		ooyCollisionHandler = sceneRoot.GetComponent<OnlyOneYouCollisionHandler> ();
		thankYouCollisionHandler = sceneRoot.GetComponent<ThankYouCollisionHandler> ();
		hopeCollisionHandler = sceneRoot.GetComponent<HopeCollisionHandler> ();
		dwmCollisionHandler = sceneRoot.GetComponent<DanceWithMeCollisionHandler>();
		menuScript = sceneRoot.GetComponent<MenuScript>();
	}

	private ArcJourneyCollisionHandler arcJourneyCollisionHandler;
	private MosCollisionHandler mosCollisionHandler;
	private OnlyOneYouCollisionHandler ooyCollisionHandler;
	private ThankYouCollisionHandler thankYouCollisionHandler;
	private HopeCollisionHandler hopeCollisionHandler;
	private DanceWithMeCollisionHandler dwmCollisionHandler;
	private MenuScript menuScript;

}
