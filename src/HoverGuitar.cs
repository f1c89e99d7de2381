using UnityEngine;

/// <summary>
/// Spins the guitar and shows its note, then asks the Garnono podium handler to remove it.
/// </summary>
public class HoverGuitar : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
	private GameObject hoverGuitar;
    private GarnonoPodiumCollisionHandler handler;
	private InputHandler inputHandler;
	private TextLabel textLabel;

    // Use this for initialization
    void Start() {
        // Needs a RootPodiumPrefab tagged object with GarnonoPodiumCollisionHandler.
        handler = GameObject.FindGameObjectWithTag(
            "RootPodiumPrefab").GetComponent<
            GarnonoPodiumCollisionHandler>();
		hoverGuitar = GameObject.FindGameObjectWithTag("HoverGuitar");
        bio = "This is my nylon-string, classical guitar.  I've had "
            + "this for many years.  It's just a student guitar, but "
            + "it sounds good to me, and I'm still just a student after "
            + "all.  I've dropped it about a half dozen times, and "
            + "it's still holding up well.  With it, I like to play "
            + "both with and without a plectrum.";
		inputHandler = InputHandlerFactory.Instance.Create();
		textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
		// Spins about world up at roughly one radian per second.
		hoverGuitar.transform.RotateAround(Vector3.up, Time.deltaTime);
    }

    void OnGUI() {
		if (textLabel.Render(bio)) {
			// The handler must define DestroyHoverGuitar for this to close the view.
			handler.SendMessage("DestroyHoverGuitar");
		} else {
           textLabel.ScaleFontOnInput();
		}
    }
}
