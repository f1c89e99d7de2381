/*
 * Base class for the platform input handlers. Subclasses fill the protected fields while handling
 * input, and callers read them through the getters after calling HandleClick or HandleMultiInput
 * in the same frame. Position holds the last click point, TranslateY the drag delta and
 * TwoPointDistance the pinch direction.
 */
using UnityEngine;

public abstract class InputHandler {
    protected string text = string.Empty;
    protected Vector3 position;
    /// <summary>
    /// This is a signed drag delta in pixels per frame, as AndroidInputHandler sets it.
    /// </summary>
    protected float translateY;
    /// <summary>
    /// AndroidInputHandler sets this to +1, -1 or 0 for each frame, not to a distance.
    /// </summary>
    protected float twoPointDistance;

    public enum InputType {
        NONE, LEFT_MOUSE_DOWN, DOUBLE_CLICK_MOUSE, SINGLE_TOUCH, DOUBLE_TOUCH
    }
    protected InputType inputType;

    public abstract bool HandleClick();
    public abstract bool HandleMultiInput();
    public abstract bool MouseMoved();

    protected InputHandler() {}

    public Vector3 Position {
        get { return position; }
    }

    public float TranslateY {
        get { return translateY; }
    }

    public float TwoPointDistance {
        get { return twoPointDistance; }
    }

    public string Text {
        get { return text; }
    }

    public InputType Type {
        get { return inputType;}
    }

}
