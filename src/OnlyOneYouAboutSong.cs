/*
 * Shows this song's fixed "About" text in a TextLabel. When the label reports it is done, it asks
 * the OnlyOneYouCollisionHandler on the scene root to remove the prefab instance.
 */
using UnityEngine;

public class OnlyOneYouAboutSong : MonoBehaviour
{
    public GUISkin guiSkin;
    private string bio;
    private OnlyOneYouCollisionHandler ooyCollisionHandler;
    private TextLabel textLabel;

    // Use this for initialization
    void Start()
    {
        bio = "Friend, there is only one you on this whole earth.  You are "
            + "unique.  You are special.  You are a somebody.  It is you that "
            + "matters.  It is hoped that this etude will encourage you to be "
            + "the best that you can be at what ever it is that God wants "
            + "you to be.  Be encouraged, my friend.  I wrote this etude long "
            + "ago for a friend of mine.  I do not know where she is now or "
            + "what she is doing with her life, but I wanted her to know that "
            + "she matters.  It is my desire for anyone that listens to and "
            + "enjoys this etude to know that they matter.  You are significant "
            + "no matter what anyone else says negatively about you.  The world "
            + "can be a lonely and sometimes cruel place, but know that you are "
            + "special to God, and you are significant in this world to Him.";
        // Needs an object tagged SceneRoot that carries an OnlyOneYouCollisionHandler. That object
        // receives DestroyPrefabInstance.
        ooyCollisionHandler = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<OnlyOneYouCollisionHandler>();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
        // Reset runs once here, before the first OnGUI call draws the label.
        textLabel.Reset();
    }

    void OnGUI()
    {
        // OnGUI can run several times per frame, once per GUI event. Render returning true ends
        // the display, and SendMessage finds DestroyPrefabInstance by name, so the receiver's
        // method name must match exactly.
        if (textLabel.Render(bio))
        {
            ooyCollisionHandler.SendMessage("DestroyPrefabInstance");
        }
        else
        {
            // While the text is still shown, ScaleFontOnInput lets input resize it.
            textLabel.ScaleFontOnInput();
        }
    }
}
