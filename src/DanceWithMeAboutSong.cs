/*
 * Shows this song's fixed "About" text in a TextLabel. When the label reports it is done, it asks
 * the DanceWithMeCollisionHandler on the scene root to remove the prefab instance.
 */
using UnityEngine;

public class DanceWithMeAboutSong : MonoBehaviour
{
    public GUISkin guiSkin;
    private string bio;
    private DanceWithMeCollisionHandler dwmCollisionHandler;
    private TextLabel textLabel;

    // Use this for initialization
    void Start()
    {
        bio = "Dance With Me is at least 6 years old.  If you have a partner, "
            + "feel free to dance with them.  If you don't have a partner, "
            + "Dance With Me unto our Lord, our God.  While I was writing "
            + "Dance With Me, I was just beginning to become familiar with my "
            + "own way of playing.  I'm still rough around the edges, but "
            + "I'm gradually finding myself on guitar.  The chord progressions "
            + "in this etude was intentionally made simple for that purpose.  "
            + "Ultimately though, I always try to play from the heart and "
            + "honestly express myself.";
        // Needs an object tagged SceneRoot that carries a DanceWithMeCollisionHandler to receive
        // the close message.
        dwmCollisionHandler = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<DanceWithMeCollisionHandler>();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
        textLabel.Reset();
    }

    void OnGUI()
    {
        // Render returning true ends the display. Until then, ScaleFontOnInput lets input change
        // the text size while it is shown.
        if (textLabel.Render(bio))
        {
            dwmCollisionHandler.SendMessage("DestroyPrefabInstance");
        }
        else
        {
            textLabel.ScaleFontOnInput();
        }
    }
}
