/*
 * A ButtonBar that shows a one-line message across the whole bar for four seconds, with "This
 * feature is not available." as the default text.
 */
using UnityEngine;

public class NotAvailableButtonBar : ButtonBar {
    public const int WAIT_DURATION = 4;
    private string text;

    public NotAvailableButtonBar(GUISkin guiSkin) : base(guiSkin, WAIT_DURATION) {
        text = "This feature is not available.";
    }

    /// <summary>
    /// Replaces the message. The new text appears the next time the bar is drawn.
    /// </summary>
    public string DrawnText {
        set {text = value;}
    }

    protected override void DrawButtons() {
       GUILayout.Label(text, GUI.skin.GetStyle("label"),
            GUILayout.Width(area.width), GUILayout.Height(area.height));
    }
}
