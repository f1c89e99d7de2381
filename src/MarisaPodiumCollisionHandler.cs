/*
 * While the MARISA_CHAR podium is open, shows that character's text for the loaded scene. When a
 * click through the podium camera hits the KeyboardPodium collider, it opens the keyboard hover
 * prefab. The hover and the text label never show together: while HoverInstance is set, Update
 * takes no clicks and OnGUI draws no label, until DestroyHoverKeyboard clears it.
 */
using System;
using UnityEngine;

public class MarisaPodiumCollisionHandler : MonoBehaviour {

  public GameObject keyboardPodiumPrefab;
  public GUISkin guiSkin;
  private String bio;
  private Camera podiumCamera;
  private RaycastHit rayHit;               
  private MainSceneMessageReceiver msgReceiver;
  private HoverCollisionHandler hoverCollisionHandler;
  private InputHandler inputHandler;
  private TextLabel textLabel;

  public void DestroyHoverKeyboard() {
    hoverCollisionHandler.DestroyPodiumInstance();
  }

  void Start() {
    bio = EtudeText.Instance.GetText(EtudeText.Character.MARISA_CHAR);
    podiumCamera = GameObject.FindGameObjectWithTag("PodiumCamera").camera;
    msgReceiver = GameObject.FindGameObjectWithTag("MessageReceiver").GetComponent<MainSceneMessageReceiver>();
    rayHit = new RaycastHit();
    hoverCollisionHandler = new HoverCollisionHandler(keyboardPodiumPrefab);
    inputHandler = InputHandlerFactory.Instance.Create();
    textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
  }

  void Update() {

    if (hoverCollisionHandler.HoverInstance != null) {
      return;
    }

    if (inputHandler.HandleClick()) {
      Ray ray = podiumCamera.ScreenPointToRay(inputHandler.Position);
      if (Physics.Raycast(ray, out rayHit, 2000f)) {
        if (rayHit.collider.CompareTag("KeyboardPodium")) {
          hoverCollisionHandler.CreatePodiumInstance();
        }
      }
    }
  }

  void OnGUI() {
    if (hoverCollisionHandler.HoverInstance == null) {
      bool back = textLabel.Render(bio);
      if (back) {
        // Pressing back lets the MainSceneMessageReceiver close the whole podium; otherwise input
        // may rescale the label font.
        msgReceiver.SendMessage("DestroyPrefabInstance");
      }
      else {
        textLabel.ScaleFontOnInput();
      }
    }
  }
}
