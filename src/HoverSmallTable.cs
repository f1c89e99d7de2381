/*
 * Works like a podium handler but one level down. A click that the pick camera's ray lands on the
 * table's collider spawns the hover pick, and HoverPick later removes it through DestroyHoverPick.
 * While no pick is showing, OnGUI draws the table's own text, and finishing it asks the Garnono
 * handler to close the table.
 */
using UnityEngine;

public class HoverSmallTable : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
    private PodiumRenderer podiumRenderer;
    public GameObject pickPodiumPrefab;
    private Camera pickCamera;
    private GarnonoPodiumCollisionHandler handler;
    private HoverCollisionHandler hoverCollisionHandler;
    private RaycastHit rayHit;
	private InputHandler inputHandler;
	private TextLabel textLabel;

    /// <summary>
    /// This is the target of HoverPick's SendMessage, which removes the spawned pick.
    /// </summary>
    public void DestroyHoverPick() {
        hoverCollisionHandler.DestroyPodiumInstance();
    }

    // Use this for initialization
    void Start() {
        handler = GameObject.FindGameObjectWithTag(
            "RootPodiumPrefab").GetComponent<
            GarnonoPodiumCollisionHandler>();
        // Rays are cast from the camera tagged PickCamera, so clicks are matched against what that
        // camera sees.
        pickCamera = GameObject.FindGameObjectWithTag("PickCamera").camera;
        bio = "I keep several of these beside me on my table while I'm in "
            + "concert.";
        podiumRenderer = new PodiumRenderer(guiSkin, "About", bio);
        hoverCollisionHandler = new HoverCollisionHandler(
            pickPodiumPrefab);
		inputHandler = InputHandlerFactory.Instance.Create();
		textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
        // Input is ignored while the pick is showing, so no second pick can be spawned.
        if (hoverCollisionHandler.HoverInstance != null) {
            return;
        }

        if (inputHandler.HandleClick()) {
            Ray ray = pickCamera.ScreenPointToRay(
                inputHandler.Position);

            // Draws the ray in the editor's Scene view only, with a length equal to the direction
            // vector.
            Debug.DrawRay(ray.origin, ray.direction, Color.green);

            // Picking is limited to 50 units from the pick camera.
            if (Physics.Raycast(ray, out rayHit, 50.0f)) {
                if (rayHit.collider.CompareTag("HoverSmallTableCollision")) {
                    hoverCollisionHandler.CreatePodiumInstance();
                }
            }
        }
    }

    void OnGUI() {
        // The table text stays hidden while the pick's own text is on screen.
        if (hoverCollisionHandler.HoverInstance == null) {
            if (textLabel.Render(bio)) {
				// The Garnono handler must define DestroyHoverSmallTable.
				handler.SendMessage("DestroyHoverSmallTable");
			} else {
           	    textLabel.ScaleFontOnInput();
            }
        }
    }
}
