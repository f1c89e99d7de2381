/*
 * Draws text in a scroll view sized windowWidth by windowHeight, with a slider underneath whose
 * clamped value becomes the skin's label font size for later draws.
 */
using UnityEngine;

public class BasicWindowsTextLabel : WindowsTextLabel {
	public BasicWindowsTextLabel(GUISkin guiSkin, string title):base(guiSkin, title){
	}

	public override bool Render(string text){

		GUI.skin = guiSkin;
		CalculateScreenExtents ();
		
		scrollPosition = GUILayout.BeginScrollView(scrollPosition,
		                                           GUILayout.Width (windowWidth),
		                                           GUILayout.Height (windowHeight));
		GUILayout.Label(text, GUI.skin.GetStyle("label"));
		GUILayout.EndScrollView ();
		
		// The float slider value is cut to an int and stored in sliderValue, which feeds it back
		// on the next frame so the slider keeps its position.
		sliderValue = (int)GUILayout.HorizontalSlider(sliderValue,
		                                              Config.MIN_FONT_SIZE, Config.MAX_FONT_SIZE,
		                                              guiSkin.GetStyle("horizontalslider"), 
		                                              guiSkin.GetStyle("horizontalsliderthumb"), 
		                                              GUILayout.Width (rect.width));
		
		//clamp back onto the font scale
		sliderValue = Config.ClampFontSize (sliderValue);
		guiSkin.label.fontSize = sliderValue;

		// Always false, because this label draws no quit button.
		return false;
	}
}
