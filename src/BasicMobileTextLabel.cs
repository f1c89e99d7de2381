/*
 * Shows a mobile text label in a GUI window without the Back button, so Render never reports a
 * press.
 */
using UnityEngine;

public class BasicMobileTextLabel : MobileTextLabel {

	public BasicMobileTextLabel(GUISkin guiSkin, string title):base(guiSkin, title){}

	public override void TranslateTextPosY(float y){
		textPosY += y;
	}

	public override bool Render (string text)
	{
		GUI.skin = guiSkin;
		CalculateScreenExtents ();
		screenOrientation = Screen.orientation;
		currText = text;
		
		rect = GUI.Window (5, rect, CreateWindow, title, guiSkin.GetStyle("window"));

		// Always false, since nothing drawn here can be pressed.
		return false;
	}
}
