/*
 * Spins the hover congas and shows their text. When the label reports it is done, it calls
 * DestroyHoverCongas on the CarlPodiumCollisionHandler that spawned them, and that handler removes
 * this instance.
 */
using UnityEngine;

public class HoverCongas : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
	private GameObject hoverCongas;
    private CarlPodiumCollisionHandler handler;
	private InputHandler inputHandler;
	private TextLabel textLabel;

    // Use this for initialization
    void Start() {
        // The spawning handler sits on the object tagged RootPodiumPrefab.
        handler = GameObject.FindGameObjectWithTag(
            "RootPodiumPrefab").GetComponent<
            CarlPodiumCollisionHandler>();
		hoverCongas = GameObject.FindGameObjectWithTag("HoverCongas");
        bio = "These are my congas.  I've never fancied myself a conguero, "
            + "but I'm learning.  These aren't the best, but what's "
            + "important is that it allows me to create heartfelt music.  "
            + "Like Michelle, when I am sad, it lifts me up, and when I am "
            + "happy, I get happier.  Playing music is great "
            + "therapy.";
		inputHandler = InputHandlerFactory.Instance.Create();
		textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
		// Scaling by Time.deltaTime makes the spin speed independent of frame rate.
		hoverCongas.transform.RotateAround(Vector3.up, Time.deltaTime);
    }

    void OnGUI() {
		if (textLabel.Render(bio)) {
			// SendMessage resolves DestroyHoverCongas by name, so it must match the public method
			// on CarlPodiumCollisionHandler.
			handler.SendMessage("DestroyHoverCongas");
		} else {
            textLabel.ScaleFontOnInput();
		}
    }
}
