/*
 * Shows the fixed "About" text for this song in a TextLabel. When the label reports it is done, it
 * tells the scene root's ArcJourneyCollisionHandler to remove the prefab that this script belongs
 * to.
 */
using UnityEngine;

public class ArcJourneyAboutSong : MonoBehaviour
{
    public GUISkin guiSkin;
    private string bio;
    private ArcJourneyCollisionHandler arcJourneyCollisionHandler;
    private TextLabel textLabel;

    // Use this for initialization
    void Start()
    {
        bio = "Arc Journey is a funny name for an etude, but this originally "
            + "meant something else, but I'm saving the details on that for "
            + "the future. The short solo passage in the beginning was "
            + "originally just something I was noodling around with.  "
            + "Afterwards, I added the guitar chord progressions, "
            + "which seemed to come naturally from the solo.  Then, I came "
            + "to write the keyboards and simple percussion parts.  Lastly, "
            + "the flute part was written and recorded.  As alluded to, Arc "
            + "Journey was originally written for a different context, so "
            + "that is why it is a fairly short etude.  Perhaps I may extend "
            + "it in the future.";
        // Needs an object tagged SceneRoot that carries an ArcJourneyCollisionHandler. Later
        // SendMessage calls go to that object.
        arcJourneyCollisionHandler = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<ArcJourneyCollisionHandler>();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
        // Reset runs once here, before the first OnGUI call draws the label.
        textLabel.Reset();
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, once per GUI event. Render returning true ends
        // the display: SendMessage looks up DestroyPrefabInstance by name at run time, so the
        // receiver must keep that exact method name.
        if (textLabel.Render(bio))
        {
            arcJourneyCollisionHandler.SendMessage("DestroyPrefabInstance");
        }
        else
        {
            textLabel.ScaleFontOnInput();
        }
    }
}
