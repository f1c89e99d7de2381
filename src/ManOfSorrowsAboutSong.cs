/*
 * Shows this song's fixed "About" text in a TextLabel. When the label reports it is done, it asks
 * the MosCollisionHandler on the scene root to remove the prefab instance.
 */
using UnityEngine;

public class ManOfSorrowsAboutSong : MonoBehaviour
{
    public GUISkin guiSkin;
    private string bio;
    private MosCollisionHandler mosCollisionHandler;
    private TextLabel textLabel;

    // Use this for initialization
    void Start()
    {
        bio = "The bible speaks of Jesus being despised and rejected of men, "
            + "but we esteemed Him not, and it calls Him a Man of Sorrows "
            + "because He was acquainted with many sorrows and grief.  Friend, "
            + "if you too are such a person, know that Jesus knows precisely "
            + "what it feels like to be rejected, abused, and experience grief.  "
            + "This etude was the second etude I had ever written in my life.  "
            + "It was written during a time when I was experiencing sorrow "
            + "and grief.  During that time, writing and playing music was a "
            + "source of solace.  It is a very old etude of mine, and every "
            + "time I play it, I bring into remembrance of what suffering, "
            + "sorrow, and pain that our Lord had endured for us.  "
            + "God can heal you of your broken heart if you ask Him to.";
        // Needs an object tagged SceneRoot that carries a MosCollisionHandler. That object
        // receives the close message.
        mosCollisionHandler = GameObject.FindGameObjectWithTag("SceneRoot").GetComponent<MosCollisionHandler>();
        textLabel = TextLabelFactory.Instance.Create(guiSkin, "About");
        // Reset runs once in Start, before OnGUI first draws the label.
        textLabel.Reset();
    }

    void OnGUI()
    {
        // OnGUI may run several times per frame. Render returning true closes the display through
        // a SendMessage that is resolved by method name. Otherwise, ScaleFontOnInput lets input
        // resize the text.
        if (textLabel.Render(bio))
        {
            mosCollisionHandler.SendMessage("DestroyPrefabInstance");
        }
        else
        {
            textLabel.ScaleFontOnInput();
        }
    }
}
