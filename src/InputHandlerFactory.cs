/*
 * A single shared factory that picks the input handler to match the platform.
 */
using UnityEngine;

public class InputHandlerFactory {
    private static InputHandlerFactory me = new InputHandlerFactory();

    public static InputHandlerFactory Instance {
        get {
            return me;
        }
    }

    /// <summary>
    /// Android gets touch handling, and every other platform, the editor included, gets the mouse
    /// handler. Each call returns a new handler, so callers never share state.
    /// </summary>
    public InputHandler Create() {
        InputHandler inputHandler = null;
        if (Application.platform == RuntimePlatform.Android) {
            inputHandler = new AndroidInputHandler();
        } else {
            inputHandler = new WindowsInputHandler();
        }
        return inputHandler;
    }
}
