/*
 * Turns Unity touch input into the fields that InputHandler exposes. HandleClick reports a tap
 * from one finger. HandleMultiInput runs once per frame and sends one finger to drag tracking,
 * which sets translateY, and two fingers to pinch tracking, which sets twoPointDistance. Each
 * tracker keeps its own state enum, and switching finger count resets the other tracker's state so
 * a stale gesture cannot resume.
 */
using UnityEngine;

public class AndroidInputHandler : InputHandler {
    private bool pressed;
    private bool pressedMulti;
    private const float MAX_DISTANCE = 100.0f;
    private Vector2 currTouchPos;
    private Vector2 prevTouchPos;
    private float doubleTouchDistance;
    private float prevDoubleTouchDistance;
    private float singleTouchDistance;
    private Touch touch1;
    private Touch touch2;
    private enum DoubleTouchState {NONE_ST, START_SCALE_ST, MOVING_ST};
    private enum SingleTouchState {NONE_ST, TRACKING_ST};
    private DoubleTouchState doubleTouchState;
    private SingleTouchState singleTouchState;

    public AndroidInputHandler() {
        position = Vector3.zero;
        pressed = false;
        singleTouchDistance = 0.0f;
        prevDoubleTouchDistance = doubleTouchDistance = 0.0f;
        doubleTouchState = DoubleTouchState.NONE_ST;
        singleTouchState = SingleTouchState.NONE_ST;
    }

    /// <summary>
    /// pressed is cleared on every call, so the result is true only on the frame a lone finger
    /// begins its touch. Touches with two or more fingers never count as a click.
    /// </summary>
    public override bool HandleClick() {
        pressed = false;

        if (Input.touchCount == 1) {
            if (Input.touches[0].phase == TouchPhase.Began) {
                position = Input.touches[0].position;
                pressed = true;
            }
        }
        return pressed;
    }

    /// <summary>
    /// Reports how far the finger moved since the last frame, not since the touch began. On the
    /// Began frame prev and curr are equal, so translateY is 0.
    /// </summary>
    private void HandleSingleTouch() {
        if (Input.touches[0].phase == TouchPhase.Began) {
            singleTouchState = SingleTouchState.TRACKING_ST;
            prevTouchPos = currTouchPos = Input.touches[0].position;
            text = "Tracking";
        } else if (Input.touches[0].phase == TouchPhase.Ended || 
                   Input.touches[0].phase == TouchPhase.Canceled) {
            singleTouchState = SingleTouchState.NONE_ST;
            text = "Not tracking";
        } else if (Input.touches[0].phase == TouchPhase.Moved) {
            currTouchPos = Input.touches[0].position;
        }

        if (singleTouchState == SingleTouchState.TRACKING_ST) {
            // The distance includes sideways movement, while the sign comes only from y. For
            // example, prev (0,300) and curr (30,260) give a distance of 50; y fell, so translateY
            // is +50.
            singleTouchDistance = Vector2.Distance(prevTouchPos, currTouchPos);
            if (prevTouchPos.y > currTouchPos.y) {
                translateY = singleTouchDistance;
                text = "Minus: " + translateY;
            } else if (prevTouchPos.y < currTouchPos.y) {
                translateY = -singleTouchDistance;
                text = "Plus: " + translateY;
            } else {
                translateY = 0.0f;
            }
            // Advancing prevTouchPos makes the next frame measure only new movement. Without it,
            // the delta would keep growing from the touch start.
            prevTouchPos = currTouchPos;
        } else if (singleTouchState == SingleTouchState.NONE_ST) {
            translateY = 0.0f;
        }
    }

    /// <summary>
    /// twoPointDistance is cleared at the top, so it is a per-frame signal: +1 when the fingers
    /// spread, -1 when they pinch, and 0 otherwise.
    /// </summary>
    private void HandleDoubleTouch() {
        touch1 = Input.touches[0];
        touch2 = Input.touches[1];
        twoPointDistance = 0.0f;

        if (touch1.phase == TouchPhase.Began || touch2.phase == TouchPhase.Began) {
            doubleTouchState = DoubleTouchState.START_SCALE_ST;
            prevDoubleTouchDistance = doubleTouchDistance = Vector2.Distance(touch1.position,
                touch2.position);
                text = "Started touch processing.";
        } else if (touch1.phase == TouchPhase.Ended || 
                   touch2.phase == TouchPhase.Ended ||
                   touch1.phase == TouchPhase.Canceled ||
                   touch2.phase == TouchPhase.Canceled) {
            // Lifting either finger stops the reporting until a fresh Began puts the state back
            // into START_SCALE_ST.
            doubleTouchState = DoubleTouchState.NONE_ST;
        } else if (touch1.phase == TouchPhase.Moved || 
                   touch2.phase == TouchPhase.Moved) {
            doubleTouchDistance = Vector2.Distance(touch1.position,
                touch2.position);
        }

        // A Began frame starts both distances afresh, so it reports no change.
        if (doubleTouchState == DoubleTouchState.START_SCALE_ST) {
            // If the fingers were 200 apart and are now 230, the delta is 30 and the result is +1.
            // If they are now 180, the result is -1.
            float delta = doubleTouchDistance - prevDoubleTouchDistance;
            if (delta > 0.0f) {
                twoPointDistance = 1.0f;
            } else if (delta < 0.0f) {
                twoPointDistance = -1.0f;
            }
            // Storing the current distance makes the next frame compare against this one, not
            // against the start of the gesture.
            prevDoubleTouchDistance = doubleTouchDistance;
        }
     }

    /// <summary>
    /// Returns true whenever at least one finger is down. With multi-touch disabled or no touches,
    /// neither tracker runs, so translateY and twoPointDistance keep whatever values were last set.
    /// </summary>
    public override bool HandleMultiInput() {
        if (!Input.multiTouchEnabled) {
            return false;
        }

        pressedMulti = false;

        if (Input.touchCount > 1) {
            // Clears drag tracking so that lifting back to one finger needs a new Began before
            // translateY moves again.
            singleTouchState = SingleTouchState.NONE_ST;
            HandleDoubleTouch();
            return true;
        } else if (Input.touchCount == 1) {
            doubleTouchState = DoubleTouchState.NONE_ST;
            HandleSingleTouch();
            return true;
        } else {
          return false;
        }
    }

    /// <summary>
    /// Touch input has no hover, so this is always false.
    /// </summary>
    public override bool MouseMoved() {
        return false;
    }
}
