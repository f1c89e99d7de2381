/*
 * Shows this song's fixed "About" text in a TextLabel. When the label reports it is done, it asks
 * the HopeCollisionHandler on the scene root to remove the prefab instance.
 */
using UnityEngine;

public class HopeAboutSong : MonoBehaviour
{
    public GUISkin guiSkin;
    private string bio;
    private HopeCollisionHandler hopeCollisionHandler;
    private TextLabel textLabel;

    // Use this for initialization
    void Start()
    {
        bio = "In Him, we always have Hope.  I wrote this etude when I was in "
            + "despair.  During that time, living was like a daze.  It seemed "
            + "I did not wish to continue on with life, but my belief in God "
            + "kept me going.  Another part of what kept me going was that "
            + "someday, I might extend Hope with another in need of Hope.  "
            + "It would be my desire that such a person would also find Hope "
            + "to continue on, to press on with life, to never give up on "
            + "life and in God.";
        // Needs an object tagged SceneRoot that carries a HopeCollisionHandler.
        hopeCollisionHandler = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<HopeCollisionHandler>();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
        textLabel.Reset();
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame. Once Render returns true, the handler is asked by
        // method name to destroy the prefab, so that method name must stay as it is.
        if (textLabel.Render(bio))
        {
            hopeCollisionHandler.SendMessage("DestroyPrefabInstance");
        }
        else
        {
            textLabel.ScaleFontOnInput();
        }
    }
}
