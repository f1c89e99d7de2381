/*
 * Turns taps in the song scene into actions. After a startup delay, a tap is ray-cast from the
 * scene root's active camera, and a hit on a tagged character or the monitor switches off all
 * cameras, spawns the matching prefab and records the click in Config. Other taps, and taps during
 * the delay, reopen the exit button bar once its last run is done. A spawned prefab blocks all
 * input until DestroyPrefabInstance, which MainSceneMessageReceiver forwards here, removes it.
 */
using UnityEngine;

public class HopeCollisionHandler : MonoBehaviour {

	//call this when the main scene is destroyeds
	public void DestroyPrefabInstance(){
		// With no prefab showing this does nothing, so a second call in a row has no further
		// effect.
		if(currentPrefabInstance != null){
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
		script = GameObject.FindGameObjectWithTag ("SceneRoot").GetComponent<HopeScript> ();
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

		// Only the exit bar can be opened during the delay: with a delay of 10 seconds, for
		// example, a tap at 4 seconds never reaches the raycast.
		if(Time.time - prevTime < HopeScript.START_MELODY_TIME){
			if(inputHandler.HandleClick() && exitScene.State == ButtonBar.ButtonState.DONE_ST){
				exitScene.Reset();
				drawExitButton = true;
			}
			return;
		}

		if(inputHandler.HandleClick ()){
			// ray-cast into the scene. If you hit song character the po
			Camera activeCamera = script.GetActiveCamera();
			if(activeCamera == null){
				if(exitScene.State == ButtonBar.ButtonState.DONE_ST){
					exitScene.Reset();
					drawExitButton = true;
				}
				return;
			}
			
			Ray tapRay = activeCamera.ScreenPointToRay (inputHandler.Position);
			// Anything farther than 2000 units counts as a miss and takes the else branch.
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
					Config.Instance.HopeMonitorClicked = true;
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
		// The flag stays set, drawing the bar on each GUI pass, until Draw reports DONE_ST, the
		// same state Update checks before resetting it.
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
	/// <summary>
	/// Non-null while a spawned prefab is on screen, and Update returns early on it.
	/// </summary>
	private Object currentPrefabInstance = null;
	private InputHandler inputHandler;
	private HopeScript script;
	private ScreenFader fader;
	private RaycastHit rayHit;
	private float prevTime;
	private bool drawExitButton;
	private ButtonBar exitScene;
}
