/*
 * A ButtonBar whose content is one full-size button. A click loads Config.MENU_LEVEL, and the bar
 * stays up for two seconds before it slides away.
 */
using UnityEngine;

public class ExitScene : ButtonBar {
    public const int WAIT_DURATION = 2;
    private bool alreadyStarted;

    public ExitScene(GUISkin guiSkin) : base(guiSkin, WAIT_DURATION) {
    }

    protected override void DrawButtons() {
        if (GUILayout.Button("Back to Etude Menu", GUI.skin.GetStyle("Button"), 
            GUILayout.Width(area.width), GUILayout.Height(area.height))) {
            Application.LoadLevel(Config.MENU_LEVEL);
        } 
    }
}
