/*
 * Renders a text label in a desktop GUI window: scrolling text, a font-size slider, and a Back
 * button below the window. Render is called each OnGUI and recomputes the screen extents, so a
 * screen resize is picked up. It stores the text for CreateWindow, which draws the window body.
 * The slider writes its clamped value into the skin's label font size, so the new size stays on
 * the shared skin for later frames.
 */
using UnityEngine;

/// <summary>
/// The desktop text view: a window with the text in a scroll view, a slider for the font size and
/// a full-width Back button along the bottom.
/// </summary>
public class WindowsTextLabel : TextLabel {

	protected Vector2 scrollPosition;
	protected int sliderValue;

	public WindowsTextLabel(GUISkin guiSkin, string title):base(guiSkin, title){
		sliderValue = Config.ClampFontSize(guiSkin.label.fontSize);
	}

	private void CreateWindow(int windowId){
		// The scroll view takes 80% of the window height, leaving room for the slider.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition,
		                                           GUILayout.Width (windowWidth),
		                                           GUILayout.Height (windowHeight * 0.8f));
		GUILayout.Label(currText, guiSkin.GetStyle("label"));
		GUILayout.EndScrollView ();

		sliderValue = (int)GUILayout.HorizontalSlider(sliderValue,
		                                              Config.MIN_FONT_SIZE, Config.MAX_FONT_SIZE,
		                                              guiSkin.GetStyle("horizontalslider"),
		                                              guiSkin.GetStyle("horizontalsliderthumb"),
		                                              GUILayout.Width (rect.width));
		// The value is clamped again, because the slider's range and Config's clamp are separate
		// rules.
		sliderValue = Config.ClampFontSize (sliderValue);
		guiSkin.label.fontSize = sliderValue;
	}

	public override bool Render(string text){
		GUI.skin = guiSkin;
		CalculateScreenExtents ();
		currText = text;

		// Window id 5 is fixed. The returned rect is kept, so a moved window stays where it was
		// put.
		rect = GUI.Window (5, rect, CreateWindow, title, guiSkin.GetStyle("window"));

		return GUI.Button (new Rect (0, Screen.height - backButtonHeight, Screen.width, backButtonHeight),
		                   "Back", guiSkin.GetStyle("button"));
	}

	public override void Reset(){
		base.Reset();
		// Also scrolls back to the top, so the next text opens at its start.
		scrollPosition = Vector2.zero;
	}
}
