/*
 * Turns clicks in the scene into podium views. After an opening delay, Update raycasts each click
 * from the scene's active camera. A hit on one of five tagged colliders hides every scene camera
 * and instantiates the matching prefab, and any other click brings up an exit button bar, which
 * OnGUI draws while the drawExitButton flag is set. Only Update creates a prefab, and it reads no
 * input while one exists, so one instance lives at a time until DestroyPrefabInstance clears it
 * and restores the last known camera.
 */
using System;
using UnityEngine;

public class ArcJourneyCollisionHandler : MonoBehaviour {

  public GameObject garnonoPodiumPrefab;
  public GameObject michellePodiumPrefab;
  public GameObject marisaPodiumPrefab;
  public GameObject carlPodiumPrefab;
  public GameObject aboutSongPrefab;
  public GUISkin guiSkin;

  /// <summary>
  /// The open podium prefab, or null when none is shown; while non-null, Update returns before
  /// reading any input.
  /// </summary>
  private UnityEngine.Object currentPrefabInstance;

  private InputHandler inputHandler;

  // specific handlers
  private ArcJourneyScript script;
  private ScreenFader fader;
  private RaycastHit rayHit;
  /// <summary>
  /// Time.time when Start ran; the opening delay checked in Update is measured from this value.
  /// </summary>
  private float prevTime;
  /// <summary>
  /// Set by Update when the exit bar is reset, and cleared by OnGUI once Draw reports DONE_ST.
  /// </summary>
  private bool drawExitButton;
  private ButtonBar exitScene;
  
  /// <summary>
  /// Has no effect when no prefab is open, so a second call in a row does nothing. Otherwise it
  /// fades the screen in over a duration of 2 and switches the scene camera back before the
  /// instance is destroyed and the reference cleared.
  /// </summary>
  public void DestroyPrefabInstance() {
    if (currentPrefabInstance != null)
    {
      fader.duration = 2;
      fader.FadeIn();
      script.ReactivateLastKnownCamera();
      Destroy(currentPrefabInstance);
      currentPrefabInstance = null;
    }
  }

  private void CoShowExitButton() {
  }

  private void CoHideExitButton() {
  }

  void Start() {
    drawExitButton = false;
    script = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<ArcJourneyScript>();
    rayHit = new RaycastHit();
    prevTime = Time.time;
    fader = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<ScreenFader>();
    inputHandler = InputHandlerFactory.Instance.Create();
    exitScene = new ExitScene(guiSkin);
  }

  void Update() {

    if (currentPrefabInstance != null) {
      return;
    }

    // During the opening delay a click only brings up the exit button.
    if (Time.time - prevTime < ArcJourneyScript.START_SWITCH_CENTER_CAMERA_TIME) {
      // The exit bar is only reset when its state is DONE_ST, so a click while it is still showing
      // does not restart it.
      if (inputHandler.HandleClick() &&
          exitScene.State == ButtonBar.ButtonState.DONE_ST) {
        exitScene.Reset();
        drawExitButton = true;
      }
      return;
    }

    if (inputHandler.HandleClick()) {

      Camera craneCamera = script.GetActiveCamera();
      if (craneCamera != null) {
        Ray ray = craneCamera.ScreenPointToRay(inputHandler.Position);
        // Rays reach up to 2000 units; a miss is handled like a click on an untagged collider.
        if (Physics.Raycast(ray, out rayHit, 2000f)) {
          String tag = rayHit.collider.tag;
          if (tag.Equals("Garnono")) {
            // Every tagged hit follows the same order: hide all cameras, open the prefab, set
            // Abort on the exit bar, then record the click in Config.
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
            Config.Instance.ArcJourneyMonitorClicked = true;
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

  void OnGUI() {
    if (drawExitButton) {
      ButtonBar.ButtonState st = exitScene.Draw();
      if (st == ButtonBar.ButtonState.DONE_ST) {
        drawExitButton = false;
      }
    }
  }
}
