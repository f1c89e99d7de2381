/*
 * Shows this song's fixed "About" text in a TextLabel. When the label reports it is done, it asks
 * the ThankYouCollisionHandler on the scene root to remove the prefab instance.
 */
using UnityEngine;

public class ThankYouAboutSong : MonoBehaviour
{
    public GUISkin guiSkin;
    private string bio;
    private ThankYouCollisionHandler thankYouCollisionHandler;
    private TextLabel textLabel;

    // Use this for initialization
    void Start()
    {
        bio = "Friend, I thank you for listening to my music.  "
            + "All of my etudes are dedicated to God, "
            + "and I also dedicate this etude to you.  "
            + "In case no-one has ever told you this, Thank You for "
            + "being you.  I wrote this etude for a friend of mine "
            + "long ago, and it was my desire to show my gratitude "
            + "towards her.  She had extended kindness to me.  I would "
            + "like to extend that same kindness to others with this "
            + "etude.";
        // Needs an object tagged SceneRoot that carries a ThankYouCollisionHandler.
        thankYouCollisionHandler = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<ThankYouCollisionHandler>();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
        textLabel.Reset();
    }

    void OnGUI()
    {
        // Render returning true closes the display through a message resolved by name. Otherwise,
        // ScaleFontOnInput lets input resize the text.
        if (textLabel.Render(bio))
        {
            thankYouCollisionHandler.SendMessage("DestroyPrefabInstance");
        }
        else
        {
            textLabel.ScaleFontOnInput();
        }
    }
}
