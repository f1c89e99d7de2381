/*
 * Spins the hover flute and shows its text. When the label reports it is done, it sends
 * DestroyHoverFlute to the MichellePodiumCollisionHandler on the object tagged RootPodiumPrefab.
 */
using UnityEngine;

public class HoverFlute : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
	private GameObject hoverFlute;
    private MichellePodiumCollisionHandler handler;
	private InputHandler inputHandler;
	private TextLabel textLabel;

    // Use this for initialization
    void Start() {
        // Needs exactly the RootPodiumPrefab tag and a MichellePodiumCollisionHandler on that
        // object.
        handler = GameObject.FindGameObjectWithTag(
            "RootPodiumPrefab").GetComponent<
            MichellePodiumCollisionHandler>();
		hoverFlute = GameObject.FindGameObjectWithTag("HoverFlute");
        bio = "This is my Western concert flute, made from Sterling "
            + "silver.  This particular one is my favorite.  When I "
            + "play, it gives me great joy.  When I am sad, it lifts "
            + "me up.  When I am happy, it makes me happier.  Music "
            + "is good therapy.";
		inputHandler = InputHandlerFactory.Instance.Create();
		textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
		// Rotates about the world up axis, and Time.deltaTime keeps the speed independent of frame
		// rate.
		hoverFlute.transform.RotateAround(Vector3.up, Time.deltaTime);
    }

    void OnGUI() {
		if (textLabel.Render(bio)) {
			// The receiver must define DestroyHoverFlute, because SendMessage finds it by name.
			handler.SendMessage("DestroyHoverFlute");
		} else {
           textLabel.ScaleFontOnInput();
		}
    }
}
