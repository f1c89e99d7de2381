/*
 * A bar that slides up from below the bottom edge of the screen, stays for waitDuration seconds,
 * then slides back down. Draw is called from OnGUI and steps the state machine once per call, and
 * subclasses put their content in the bar's area through DrawButtons. A new bar starts in DONE_ST
 * and only animates after Reset, which also recomputes sizes for the current screen.
 */
using UnityEngine;

public class ButtonBar {
    public enum ButtonState {TRANSLATE_UP_ST, WAIT_ST, TRANSLATE_DOWN_ST, DONE_ST};
    protected GUISkin guiSkin;
    protected Rect area;
    private float startWaitTime;
    private int yMin;
    private float height;
    private bool abort;
    private int waitDuration;
    protected ButtonState state;
    private ScreenOrientation screenOrientation;

    public ButtonBar(GUISkin guiSkin, int waitDuration) {
        this.guiSkin = guiSkin;
        this.waitDuration = waitDuration;
        state = ButtonState.DONE_ST;
        CalculateScreenExtents();
        screenOrientation = Screen.orientation;
        abort = false;
    }

    public ButtonState State {
        get {return state;}
    }

    public void Reset() {
        abort = false;
        state = ButtonState.TRANSLATE_UP_ST;
        CalculateScreenExtents();
    }

    public bool Abort {
        set {abort = value;}
    }

    /// <summary>
    /// The bar is 15% of the screen height in landscape and 10% in portrait, and it starts just
    /// below the visible area. For example, at 1920x1080 the height is 162 and the target yMin is
    /// 918.
    /// </summary>
    private void CalculateScreenExtents() {
        if (Screen.width > Screen.height) {
            height = Screen.height * 0.15f;
        } else {
            height = Screen.height * 0.1f;
        }
        area = new Rect(0.0f, Screen.height, Screen.width, height);
        yMin = (int) (Screen.height - height);
    }

    private void TranslateUp() {
        if ((int) area.yMin > yMin) {
            // Each call halves the remaining gap. The int cast ends the slide once the truncated
            // top reaches the target, so it stops within a pixel instead of creeping forever. The
            // bottom edge stays pinned at the screen bottom.
            area.yMin = Mathf.Lerp(area.yMin, yMin, 0.5f);
            area.yMax = yMin + height;
        } else {
            state = ButtonState.WAIT_ST;
            startWaitTime = Time.time;
        }
    }

    private void Wait() {
        // waitDuration is in whole seconds, measured from the moment the bar finished rising.
        if (Time.time - startWaitTime > waitDuration) {
            state = ButtonState.TRANSLATE_DOWN_ST;
        }
    }

    private void TranslateDown() {
        if ((int) area.yMin < Screen.height) {
            // The top halves its distance to the screen bottom each call, and the full height is
            // kept so the bar moves down as a block.
            area.yMin = Mathf.Lerp(area.yMin, Screen.height, 0.5f);
            area.yMax = area.yMin + height;
        } else {
            state = ButtonState.DONE_ST;
        }
    }

    /// <summary>
    /// DONE_ST matches no branch, so a finished bar stays still.
    /// </summary>
    protected void CheckStates() {
        if (state == ButtonState.TRANSLATE_UP_ST) {
            TranslateUp();
        } else if (state == ButtonState.WAIT_ST) {
            Wait();
        } else if (state == ButtonState.TRANSLATE_DOWN_ST) {
            TranslateDown();
        }
    }

    protected virtual void DrawButtons() {
    }

    /// <summary>
    /// Abort ends the bar at once without drawing. A change of orientation recomputes the extents
    /// and also ends the bar instead of animating with stale sizes, so the caller must call Reset
    /// to show it again. GUI.skin is set first so the subclass controls use the bar's skin.
    /// </summary>
    public virtual ButtonState Draw() {
        if (abort) {
            state = ButtonState.DONE_ST;
            return state;
        }
        GUI.skin = guiSkin;
        if (screenOrientation != Screen.orientation) {
            CalculateScreenExtents();
            state = ButtonState.DONE_ST;
            screenOrientation = Screen.orientation;
        } else {
            GUILayout.BeginArea(area);
            CheckStates();
            DrawButtons();
            GUILayout.EndArea();
        }
        return state;
    }
}
