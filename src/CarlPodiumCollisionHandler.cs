/*
 * Loads Carl's text and waits for a click on the congas podium. The click is cast as a ray from
 * the podium camera, and a hit spawns a hover instance through HoverCollisionHandler. While that
 * instance exists, Update and OnGUI both stand down, and the instance's own script later calls
 * DestroyHoverCongas here through SendMessage.
 */
using UnityEngine;

public class CarlPodiumCollisionHandler : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
    public GameObject congasPodiumPrefab;
    private Camera podiumCamera;
    private RaycastHit rayHit;
    private MainSceneMessageReceiver msgReceiver;
    private HoverCollisionHandler hoverCollisionHandler;
    private InputHandler inputHandler;
    private TextLabel textLabel;

    /// <summary>
    /// This is the target of HoverCongas's SendMessage, which removes the spawned congas.
    /// </summary>
    public void DestroyHoverCongas() {
        hoverCollisionHandler.DestroyPodiumInstance();
    }

    // Use this for initialization
    void Start() {
        bio = EtudeText.Instance.GetText(EtudeText.Character.CARL_CHAR);
        podiumCamera = GameObject.FindGameObjectWithTag("PodiumCamera").camera;
        msgReceiver = GameObject.FindGameObjectWithTag(
            "MessageReceiver").GetComponent<MainSceneMessageReceiver>();
        rayHit = new RaycastHit();
        hoverCollisionHandler = new HoverCollisionHandler(
            congasPodiumPrefab);
        inputHandler = InputHandlerFactory.Instance.Create();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
        // Input is ignored while a hover instance exists, so clicks on it cannot spawn another
        // one.
        if (hoverCollisionHandler.HoverInstance != null) {
            return;
        }

        if (inputHandler.HandleClick()) {
            Ray ray = podiumCamera.ScreenPointToRay(inputHandler.Position);

            // Only colliders within 2000 units of the podium camera can be picked.
            if (Physics.Raycast(ray, out rayHit, 2000.0f)) {
                if (rayHit.collider.CompareTag("CongasPodium")) {
                    hoverCollisionHandler.CreatePodiumInstance();
                }
            }
        }
    }

    void OnGUI() {
        if (hoverCollisionHandler.HoverInstance == null) {
            // The bio is drawn only when no hover instance is showing. Finishing it asks the
            // message receiver to destroy the prefab instance.
            if (textLabel.Render(bio)) {
                msgReceiver.SendMessage("DestroyPrefabInstance");
            } else {
                textLabel.ScaleFontOnInput();
            }
        }
    }
}
