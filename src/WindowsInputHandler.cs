/*
 * Mouse input for every platform except Android. A left button press counts as a click, and moving
 * the mouse faster than a small threshold counts as movement. No multi-touch gestures are
 * reported.
 */
using UnityEngine;

public class WindowsInputHandler : InputHandler {
    private bool pressed;
    private float xAxis;
    private float yAxis;
    private float xThreshold;
    private float yThreshold;

    public WindowsInputHandler() {
        pressed = false;
        xThreshold = 0.2f;
        yThreshold = 0.2f;
        xAxis = 0.0f;
        yAxis = 0.0f;
    }

    /// <summary>
    /// True only on the frame the left button goes down, with position taken from the mouse at that
    /// moment.
    /// </summary>
    public override bool HandleClick() {
        pressed = false;

        if (Input.GetMouseButtonDown(0)) {
            position = Input.mousePosition;
            pressed = true;
        }
        return pressed;
    }

    /// <summary>
    /// The mouse never reports multi-touch, so translateY and twoPointDistance stay at their
    /// defaults.
    /// </summary>
    public override bool HandleMultiInput() {
        return false;
    }

    /// <summary>
    /// Movement counts only when an axis exceeds 0.2 either way. For example, an X of 0.15 with a Y
    /// of 0 gives false, while a Y of -0.3 gives true.
    /// </summary>
    public override bool MouseMoved() {
        xAxis = Input.GetAxis("Mouse X");
        yAxis = Input.GetAxis("Mouse Y");

        if (xAxis > xThreshold || xAxis < -xThreshold ||
                yAxis > yThreshold || yAxis < -yThreshold) {
            return true;
        } else {
            return false;
        }
    }
}
