/*
 * Spins the hover keyboard and shows its text. When the label reports it is done, it sends
 * DestroyHoverKeyboard to the MarisaPodiumCollisionHandler on the object tagged RootPodiumPrefab.
 */
using UnityEngine;

public class HoverKeyboard : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
	private GameObject hoverKeyboard;
    private MarisaPodiumCollisionHandler handler;
	private InputHandler inputHandler;
	private TextLabel textLabel;

    // Use this for initialization
    void Start() {
        // Needs the RootPodiumPrefab tag and a MarisaPodiumCollisionHandler on that object.
        handler = GameObject.FindGameObjectWithTag(
            "RootPodiumPrefab").GetComponent<
            MarisaPodiumCollisionHandler>();
		hoverKeyboard = GameObject.FindGameObjectWithTag("HoverKeyboard");
        bio = "This is my virtual piano.  With it, I create all "
            + "kinds of sounds from piano, organs, wind chimes, "
            + "to bass, angel voices, and much more.  All of "
            + "these sounds are used for Garnono's music.";
		inputHandler = InputHandlerFactory.Instance.Create();
		textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
		// Time.deltaTime keeps the spin rate independent of frame rate.
		hoverKeyboard.transform.RotateAround(Vector3.up, Time.deltaTime);
    }

    void OnGUI() {
		if (textLabel.Render(bio)) {
			// SendMessage looks up DestroyHoverKeyboard by name, so the receiver must keep that
			// exact method name.
			handler.SendMessage("DestroyHoverKeyboard");
		} else {
            textLabel.ScaleFontOnInput();
		}
    }
}
