/*
 * Handles clicks in a scene driven by DanceWithMeScript. Until START_MELODY_TIME seconds after
 * Start, a click can only bring up the exit button bar. After that, a click is raycast from the
 * script's active camera to open one of five podium prefabs, or the exit bar on any other result.
 * The open prefab blocks input until DestroyPrefabInstance fades the screen in, reactivates the
 * last known camera and destroys it. Update and OnGUI share the drawExitButton flag and the
 * exitScene bar.
 */
using UnityEngine;
using System;

public class DanceWithMeCollisionHandler : MonoBehaviour {

  public GameObject garnonoPodiumPrefab;
  public GameObject michellePodiumPrefab;
  public GameObject marisaPodiumPrefab;
  public GameObject carlPodiumPrefab;
  public GameObject aboutSongPrefab;
  /// <summary>
  /// Must be assigned in the inspector; Start takes its ScreenFader from this object instead of
  /// searching by tag.
  /// </summary>
  public GameObject screenFaderPrefabInstance;
  public GUISkin guiSkin;

  private UnityEngine.Object currentPrefabInstance;

  private InputHandler inputHandler;

  // specific handlers
  private DanceWithMeScript script;
  private ScreenFader fader;
  private RaycastHit rayHit;
  private float prevTime;
  private bool drawExitButton;
  private ButtonBar exitScene;
  
  /// <summary>
  /// Has no effect when nothing is open; otherwise the fade and the camera restore happen before
  /// the object is destroyed and the reference cleared.
  /// </summary>
  public void DestroyPrefabInstance() {
    if (currentPrefabInstance != null) {
      fader.duration = 2;
      fader.FadeIn();
      script.ReactivateLastKnownCamera();
      Destroy(currentPrefabInstance);
      currentPrefabInstance = null;
    }
  }

  void Start() {
    drawExitButton = false;
    script = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<DanceWithMeScript>();
    rayHit = new RaycastHit();
    prevTime = Time.time;
    fader = screenFaderPrefabInstance.GetComponent<ScreenFader>();
    inputHandler = InputHandlerFactory.Instance.Create();
    exitScene = new ExitScene(guiSkin);
  }

  void Update() {

    // While a podium prefab is open, Update reads no input at all.
    if (currentPrefabInstance != null) {
      return;
    }

    // During the opening delay a click only brings up the exit button.
    if (Time.time - prevTime < DanceWithMeScript.START_MELODY_TIME) {
      if (inputHandler.HandleClick() &&
          exitScene.State == ButtonBar.ButtonState.DONE_ST) {
        exitScene.Reset();
        drawExitButton = true;
      }
      return;
    }

    // A tagged hit opens a prefab. An untagged hit, a miss within 2000 units, or no active camera
    // all bring up the exit bar, but only when its state is DONE_ST.
    if (inputHandler.HandleClick()) {

      Camera craneCamera = script.GetActiveCamera();
      if (craneCamera != null) {
        Ray ray = craneCamera.ScreenPointToRay(inputHandler.Position);
        if (Physics.Raycast(ray, out rayHit, 2000f)) {
          String tag = rayHit.collider.tag;
          if (tag.Equals("Garnono")) {
            script.DeativateAllCameras();
            currentPrefabInstance = Instantiate(garnonoPodiumPrefab);
            exitScene.Abort = true;
            Config.Instance.GarnonoClicked = true;
          }
          else if (tag.Equals("Michelle")) {
            script.DeativateAllCameras();
            currentPrefabInstance = Instantiate(michellePodiumPrefab);
            exitScene.Abort = true;
            Config.Instance.MichelleClicked = true;
          }
          else if (tag.Equals("Marisa")) {
            script.DeativateAllCameras();
            currentPrefabInstance = Instantiate(marisaPodiumPrefab);
            exitScene.Abort = true;
            Config.Instance.MarisaClicked = true;
          }
          else if (tag.Equals("Carl")) {
            script.DeativateAllCameras();
            currentPrefabInstance = Instantiate(carlPodiumPrefab);
            exitScene.Abort = true;
            Config.Instance.CarlClicked = true;
          }
          else if (tag.Equals("Monitor")) {
            script.DeativateAllCameras();
            currentPrefabInstance = Instantiate(aboutSongPrefab);
            exitScene.Abort = true;
            // The monitor click sets DwmMonitorClicked, the only Config flag that differs from
            // ArcJourneyCollisionHandler.
            Config.Instance.DwmMonitorClicked = true;
          }
          else if (exitScene.State == ButtonBar.ButtonState.DONE_ST) {
            // Any other collider offers the exit button too.
            exitScene.Reset();
            drawExitButton = true;
          }
        }
        else {
          if (exitScene.State == ButtonBar.ButtonState.DONE_ST) {
            exitScene.Reset();
            drawExitButton = true;
          }
        }
      }
      else {
        if (exitScene.State == ButtonBar.ButtonState.DONE_ST) {
          exitScene.Reset();
          drawExitButton = true;
        }
      }
    }
  }

  /// <summary>
  /// Draws the bar on each GUI pass until Draw returns DONE_ST, then stops until Update resets it.
  /// </summary>
  void OnGUI() {
    if (drawExitButton) {
      ButtonBar.ButtonState st = exitScene.Draw();
      if (st == ButtonBar.ButtonState.DONE_ST) {
        drawExitButton = false;
      }
    }
  }
}
