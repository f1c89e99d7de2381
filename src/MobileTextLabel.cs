using UnityEngine;

/// <summary>
/// A touch text window that scrolls by drag and resizes its font by pinch, with a full-width Back
/// button along the bottom.
/// </summary>
public class MobileTextLabel : TextLabel {

	private Rect btnRect;
	//the rectangle that enclosed the window
	private Rect labelRect;
	
	protected ScreenOrientation screenOrientation;
	private float minTextPosY;

	protected InputHandler inputHandler;

	public MobileTextLabel(GUISkin guiSkin, string title):base(guiSkin, title){
		btnRect = new Rect (0, Screen.height - backButtonHeight, 
		          Screen.width, backButtonHeight);
		// The upper scroll limit is the window title's font size, so the text starts below the
		// title bar.
		minTextPosY = guiSkin.window.fontSize;
		inputHandler = InputHandlerFactory.Instance.Create ();
		fontFactor = 0.80f;
	}

	public override void TranslateTextPosY(float y){
		textPosY += y;
	}

	protected void CreateWindow(int windowId){

		if(currText == null){
			return;
		}
		
		labelRect = rect;
		labelRect.x = 0;

		//setting this to zero caused problems for some reason.
		if(textPosY > minTextPosY){
			textPosY = minTextPosY;
		}

		//very important otherwise the scrolling would always know the current font, instead
		//of the font currently begin drawn.
		fontSize = guiSkin.label.fontSize;
		//Less accurate than GUIStyle.minWidth, but much faster here for the general case
		//we don't want this to be accurate. We want to algorithically set the size of the minimum
		//rectangle containing a string.
		labelRect.height = currText.Length * (fontSize * fontFactor) * fontSize / labelRect.width;

		//technically this changes the textRect properties, but it actuall centers it, 
		//us moving it by textPosY, if textPosY is there. Keep it there. Looks cleaner. Moving the rect doesnt look right
		
		if(textPosY <= -(labelRect.height - Screen.height)){
			if(labelRect.height > Screen.height){
				textPosY = -labelRect.height + Screen.height;
			}else{
				textPosY = minTextPosY;
			}
		}

		labelRect.y = textPosY;
		labelRect.yMin = textPosY;
		GUI.Label (labelRect, currText, guiSkin.GetStyle("label"));
	}
	
	protected virtual bool DrawQuitButton(string btnText){
		btnRect.xMin = 0;
		btnRect.yMin = Screen.height - backButtonHeight;
		btnRect.width = Screen.width;
		btnRect.height = backButtonHeight;
		
		if(GUI.Button (btnRect, btnText, guiSkin.GetStyle("button"))){
			return true;
		}
		return false;
	}

	public override bool Render (string text)
	{
		GUI.skin = guiSkin;
		CalculateScreenExtents ();
		screenOrientation = Screen.orientation;
		currText = text;
		
		rect = GUI.Window (5, rect, CreateWindow, title, guiSkin.GetStyle("window"));


		return DrawQuitButton("Back");
	}

	public override void ScaleFontOnInput(){

		//can only do one or the other. Trying to pan and scale at the same time
		//causes font flickering.
		if(inputHandler.HandleMultiInput()){
			int currFont = guiSkin.label.fontSize;
			
			//no matter what we should zoom based upon the distance recored in Update
			//if there's no zooming, do panning. if there is panning, the result of distance is zero.
			int diff = (int)inputHandler.TwoPointDistance;
			// A pinch takes precedence over a drag; a distance under one pixel truncates to 0 and
			// lets the drag apply.
			if(diff != 0){
				currFont += diff;

				currFont = Config.ClampFontSize(currFont);
				
				guiSkin.label.fontSize = currFont;
			}else if(Mathf.Abs (inputHandler.TranslateY) > 0)
				
			{
				TranslateTextPosY (inputHandler.TranslateY);
			}
		}
	}
}
