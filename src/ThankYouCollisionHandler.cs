/*
 * Drives tap handling for a scene whose root holds a ThankYouScript. Update ignores input while a
 * spawned prefab exists, and for START_MELODY_TIME seconds after Start it lets taps only reopen
 * the exit bar. After that it ray-casts each tap from the active camera and maps the five known
 * collider tags to their prefabs, their Config flags and a camera shutdown. OnGUI draws the exit
 * bar between a Reset and its DONE_ST result, and DestroyPrefabInstance undoes a spawn.
 */
using UnityEngine;

public class ThankYouCollisionHandler : MonoBehaviour {

	//call this when the main scene is destroyeds
	public void DestroyPrefabInstance(){
		if(currentPrefabInstance != null){
			// A fixed two-second fade-in goes with the camera coming back.
			fader.duration = 2.0f;
			fader.FadeIn ();
			script.ReactivateLastKnownCamera();
			Destroy(currentPrefabInstance);
			currentPrefabInstance = null;
		}
	}
	
	// Use this for initialization
	void Start () {
		drawExitButton = false;
		// GetActiveCamera, DeativateAllCameras and ReactivateLastKnownCamera are all called on
		// this ThankYouScript, so camera switching goes through it.
		script = GameObject.FindGameObjectWithTag ("SceneRoot").GetComponent<ThankYouScript> ();
		rayHit = new RaycastHit ();
		prevTime = Time.time;
		fader = screenFaderPrefabInstance.GetComponent<ScreenFader> ();
		inputHandler = InputHandlerFactory.Instance.Create ();
		exitScene = new ExitScene(guiSkin);
	}
	
	// Update is called once per frame
	void Update () {
		if (currentPrefabInstance != null) {
			return;
		}
		
		// If START_MELODY_TIME were 5, for example, a tap at 3 seconds would only affect the exit
		// bar and one at 6 seconds would be ray-cast.
		if(Time.time - prevTime < ThankYouScript.START_MELODY_TIME){
			if(inputHandler.HandleClick() && exitScene.State == ButtonBar.ButtonState.DONE_ST){
				exitScene.Reset();
				drawExitButton = true;
			}
			return;
		}
		
		if(inputHandler.HandleClick ()){
			// ray-cast into the scene. If you hit song character the po
			Camera activeCamera = script.GetActiveCamera();
			// Without an active camera the tap falls back to the exit bar, like a miss.
			if(activeCamera == null){
				if(exitScene.State == ButtonBar.ButtonState.DONE_ST){
					exitScene.Reset();
					drawExitButton = true;
				}
				return;
			}
			
			Ray tapRay = activeCamera.ScreenPointToRay (inputHandler.Position);
			if(Physics.Raycast(tapRay, out rayHit, 2000)) {
				string tag = rayHit.collider.tag;
				if (tag.Equals ("Garnono")) {
					script.DeativateAllCameras();
					currentPrefabInstance = Instantiate (garnonoPodiumPrefab);
					exitScene.Abort = true;
					Config.Instance.GarnonoClicked = true;
				}
				
				else if (tag.Equals ("Michelle")) {
					script.DeativateAllCameras();
					currentPrefabInstance = Instantiate (michellePodiumPrefab);
					exitScene.Abort = true;
					Config.Instance.MichelleClicked = true;
				}
				
				else if (tag.Equals ("Marisa")) {
					script.DeativateAllCameras();
					currentPrefabInstance = Instantiate (marisaPodiumPrefab);
					exitScene.Abort = true;
					Config.Instance.MarisaClicked = true;
				}
				
				else if (tag.Equals ("Carl")) {
					script.DeativateAllCameras();
					currentPrefabInstance = Instantiate (carlPodiumPrefab);
					exitScene.Abort = true;
					Config.Instance.CarlClicked = true;
				}
				
				else if (tag.Equals ("Monitor")) {
					script.DeativateAllCameras();
					currentPrefabInstance = Instantiate (aboutSongPrefab);
					exitScene.Abort = true;
					// The Monitor branch uses the about-song prefab and its own flag, while the
					// four character flags are the same Config properties the other collision
					// handlers set.
					Config.Instance.ThankYouMonitorClicked = true;
				}
				
				// Any other collider offers the exit bar too.
				else if(exitScene.State == ButtonBar.ButtonState.DONE_ST){
					exitScene.Reset();
					drawExitButton = true;
				}
			}else{
				if(exitScene.State == ButtonBar.ButtonState.DONE_ST){
					exitScene.Reset();
					drawExitButton = true;
				}
			}
		}
	}

	void OnGUI(){
		// Each GUI pass draws the bar while the flag holds, and drawing stops once the bar reports
		// DONE_ST.
		if (drawExitButton && ButtonBar.ButtonState.DONE_ST == exitScene.Draw ()) {
			drawExitButton = false;
		}
	}

	public GameObject garnonoPodiumPrefab;
	public GameObject michellePodiumPrefab;
	public GameObject marisaPodiumPrefab;
	public GameObject carlPodiumPrefab;
	public GameObject aboutSongPrefab;
	public GameObject screenFaderPrefabInstance;
	public GUISkin guiSkin;
	private Object currentPrefabInstance = null;
	private InputHandler inputHandler;
	private ThankYouScript script;
	private ScreenFader fader;
	private RaycastHit rayHit;
	private float prevTime;
	private bool drawExitButton;
	private ButtonBar exitScene;
}
