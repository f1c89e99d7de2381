/*
 * Runs while the GARNONO_CHAR podium is open. It shows the character's text in a label and, when a
 * click seen through the podium camera hits the guitar or small table collider, opens a hover view
 * for that object through a HoverCollisionHandler. While either hover is open, Update ignores
 * clicks and OnGUI hides the label; the public DestroyHover methods close them again.
 */
using System;
using UnityEngine;

public class GarnonoPodiumCollisionHandler : MonoBehaviour {

  public GameObject guitarPodiumPrefab;
  public GameObject smallTablePodiumPrefab;
  public GUISkin guiSkin;
  private String bio;
  private Camera podiumCamera;
  private RaycastHit rayHit;
  private MainSceneMessageReceiver msgReceiver;
  private HoverCollisionHandler guitarHoverCollisionHandler;
  private HoverCollisionHandler smallTableHoverCollisionHandler;
  private InputHandler inputHandler;
  private TextLabel textLabel;

  public void DestroyHoverGuitar() {
    guitarHoverCollisionHandler.DestroyPodiumInstance();
  }

  public void DestroyHoverSmallTable() {
    smallTableHoverCollisionHandler.DestroyPodiumInstance();
  }

  void Start() {
    // Read once, so the text belongs to the scene loaded when Start ran.
    bio = EtudeText.Instance.GetText(EtudeText.Character.GARNONO_CHAR);
    podiumCamera = GameObject.FindGameObjectWithTag("PodiumCamera").camera;
    msgReceiver = GameObject.FindGameObjectWithTag("MessageReceiver").GetComponent<MainSceneMessageReceiver>();
    rayHit = new RaycastHit();
    guitarHoverCollisionHandler = new HoverCollisionHandler(guitarPodiumPrefab);
    smallTableHoverCollisionHandler = new HoverCollisionHandler(smallTablePodiumPrefab);
    inputHandler = InputHandlerFactory.Instance.Create();
    textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
  }

  void Update() {

    // This also keeps a second hover from being created over the first, since CreatePodiumInstance
    // replaces its reference without destroying the old one.
    if (guitarHoverCollisionHandler.HoverInstance != null ||
        smallTableHoverCollisionHandler.HoverInstance != null) {
      return;
    }

    if (inputHandler.HandleClick()) {
      Ray ray = podiumCamera.ScreenPointToRay(inputHandler.Position);
      if (Physics.Raycast(ray, out rayHit, 2000f)) {
        if (rayHit.collider.CompareTag("GarnonoPodiumCollision")) {
          guitarHoverCollisionHandler.CreatePodiumInstance();
        }
        else if (rayHit.collider.CompareTag("SmallTablePodium")) {
          smallTableHoverCollisionHandler.CreatePodiumInstance();
        }
      }
    }
  }

  void OnGUI() {
    if (guitarHoverCollisionHandler.HoverInstance == null &&
        smallTableHoverCollisionHandler.HoverInstance == null) {
      bool back = textLabel.Render(bio);
      if (back) {
        // Back asks the MainSceneMessageReceiver to close the podium; SendMessage calls
        // DestroyPrefabInstance on every script on that object.
        msgReceiver.SendMessage("DestroyPrefabInstance");
      }
      else {
        textLabel.ScaleFontOnInput();
      }
    }
  }
}
