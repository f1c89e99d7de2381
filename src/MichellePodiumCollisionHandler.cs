/*
 * Drives the MICHELLE_CHAR podium. OnGUI shows the character's text, fetched once in Start, and
 * Update raycasts clicks from the tagged PodiumCamera up to 2000 units, opening the flute hover
 * prefab on a hit on MichellePodiumCollision. While the hover exists, clicks are ignored and the
 * label is hidden, so only DestroyHoverFlute can bring the label back.
 */
using System;
using UnityEngine;

public class MichellePodiumCollisionHandler : MonoBehaviour {

  public GameObject flutePodiumPrefab;
  public GUISkin guiSkin;
  private String bio;
  private Camera podiumCamera;
  private RaycastHit rayHit;               
  private MainSceneMessageReceiver msgReceiver;
  private HoverCollisionHandler hoverCollisionHandler;
  private InputHandler inputHandler;
  private TextLabel textLabel;

  public void DestroyHoverFlute() {
    hoverCollisionHandler.DestroyPodiumInstance();
  }

  void Start() {
    bio = EtudeText.Instance.GetText(EtudeText.Character.MICHELLE_CHAR);
    podiumCamera = GameObject.FindGameObjectWithTag("PodiumCamera").camera;
    msgReceiver = GameObject.FindGameObjectWithTag("MessageReceiver").GetComponent<MainSceneMessageReceiver>();
    rayHit = new RaycastHit();
    hoverCollisionHandler = new HoverCollisionHandler(flutePodiumPrefab);
    inputHandler = InputHandlerFactory.Instance.Create();
    textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
  }

  void Update() {

    // This also stops a second flute instance from being made over the first, which
    // CreatePodiumInstance would not destroy.
    if (hoverCollisionHandler.HoverInstance != null) {
      return;
    }

    if (inputHandler.HandleClick()) {
      Ray ray = podiumCamera.ScreenPointToRay(inputHandler.Position);
      if (Physics.Raycast(ray, out rayHit, 2000f)) {
        if (rayHit.collider.CompareTag("MichellePodiumCollision")) {
          hoverCollisionHandler.CreatePodiumInstance();
        }
      }
    }
  }

  void OnGUI() {
    if (hoverCollisionHandler.HoverInstance == null) {
      bool back = textLabel.Render(bio);
      if (back) {
        msgReceiver.SendMessage("DestroyPrefabInstance");
      }
      else {
        textLabel.ScaleFontOnInput();
      }
    }
  }
}
