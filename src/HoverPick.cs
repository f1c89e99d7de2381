/*
 * Spins the hover pick and shows its text. When the label reports it is done, it sends
 * DestroyHoverPick to the HoverSmallTable that spawned it.
 */
using UnityEngine;

public class HoverPick : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio;
	private GameObject hoverPick;
	private HoverSmallTable handler;
	private InputHandler inputHandler;
	private TextLabel textLabel;

    // Use this for initialization
    void Start() {
        // The spawning table is found by the RootHoverSmallTable tag, not the podium tag used
        // elsewhere.
        handler = GameObject.FindGameObjectWithTag(
            "RootHoverSmallTable").GetComponent<
            HoverSmallTable>();
		hoverPick = GameObject.FindGameObjectWithTag("HoverPick");
        bio = "I use 1.5 mm guitar picks.  Delrin material suits me the "
            + "best.  I also sharpen the tips with sandpaper.  They "
            + "make pointy picks, but I don't like the materials that "
            + "those are made up of.  This one has my name written "
            + "on it.";
		inputHandler = InputHandlerFactory.Instance.Create();
		textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
    }

    // Update is called once per frame
    void Update() {
		// Time.deltaTime keeps the spin rate independent of frame rate.
		hoverPick.transform.RotateAround(Vector3.up, Time.deltaTime);
    }

    void OnGUI() {
		if (textLabel.Render(bio)) {
			// This reaches HoverSmallTable.DestroyHoverPick by name through SendMessage.
			handler.SendMessage("DestroyHoverPick");
		} else {
            textLabel.ScaleFontOnInput();
		}
    }
}
