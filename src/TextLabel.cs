using UnityEngine;

/// <summary>
/// A titled text view that fills the screen above a Back button. Render draws it and is true on
/// the frame the reader presses Back.
/// </summary>
public abstract class TextLabel {

	protected GUISkin guiSkin;
	protected string title;
	protected Rect rect;
	protected string currText;
	protected float textPosY;
	protected int fontSize;
	protected float fontFactor;
	protected float backButtonHeight;
	protected float windowWidth;
	protected float windowHeight;

	public TextLabel(GUISkin guiSkin, string title){
		this.guiSkin = guiSkin;
		this.title = title;
		fontFactor = 1.0f;
		fontSize = guiSkin.label.fontSize;
		rect = new Rect();
		CalculateScreenExtents();
	}

	public float FontFactor {
		set { fontFactor = value; }
	}

	public string Title {
		set { title = value; }
	}

	/// <summary>
	/// The window takes the full width and the height above the Back button, which is a tenth of
	/// the screen.
	/// </summary>
	protected void CalculateScreenExtents(){
		backButtonHeight = Screen.height * 0.1f;
		windowWidth = Screen.width;
		windowHeight = Screen.height - backButtonHeight;
		rect.x = 0;
		rect.y = 0;
		rect.width = windowWidth;
		rect.height = windowHeight;
	}

	public abstract bool Render(string text);

	/// <summary>
	/// Puts the text back at its start.
	/// </summary>
	public virtual void Reset(){
		textPosY = 0;
	}

	public virtual void ScaleFontOnInput(){
	}

	public virtual void TranslateTextPosY(float y){
		textPosY += y;
	}
}
