using UnityEngine;

/// <summary>
/// Plays a movie on this object's material and shows an exit button after a click.
/// </summary>
public class VideoScript : MonoBehaviour {
    public GUISkin guiSkin;
 
    // button stuff
    private bool drawExitButton;
    InputHandler inputHandler;
    ButtonBar exitScene;
    public MovieTexture movTexture;
    // Use this for initialization
    void Start () {
        renderer.material.mainTexture = movTexture;
        movTexture.Play();
        
        drawExitButton = false;
        
        inputHandler = InputHandlerFactory.Instance.Create();
        exitScene = new ExitScene(guiSkin);
    }

    void Update()
    {
        // check if exit scene button was clicked
        bool hasBarBeenClicked = inputHandler.HandleClick();
        // A click only brings up the button when the button is idle in DONE_ST, so clicks while it
        // is on screen do not reset it.
        if (hasBarBeenClicked && (exitScene.State == ButtonBar.ButtonState.DONE_ST))
        {
            exitScene.Reset();
            drawExitButton = true;
        }
    }

    /// <summary>
    /// In charge of drawing the ExitScene button.
    /// </summary>
    void OnGUI()
    {
        // Draw button for exiting scene (e.g. exiting video)
        if (drawExitButton)
        {
            ButtonBar.ButtonState state = exitScene.Draw();
            // The button hides itself once its Draw reports DONE_ST again.
            if (state == ButtonBar.ButtonState.DONE_ST)
            {
                drawExitButton = false;
            }
        }
    }

}
