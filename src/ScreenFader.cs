using UnityEngine;

/// <summary>
/// Draws a full-screen tinted overlay and moves its alpha toward a target at a constant rate per
/// second.
/// </summary>
public class ScreenFader : MonoBehaviour
{
    public int FadeDuration
    {
        get
        {
            return (int) duration;
        }
    }
    
	private Texture2D fadeTexture;
    public float duration;
	private GUIStyle backgroundStyle = new GUIStyle();
	private Color currentScreenOverlayColor = new Color(0, 0, 0, 0);
	private Color targetScreenOverlayColor = new Color(0, 0, 0, 0);
	private Color deltaColor = new Color(0, 0, 0, 0);
	private int fadeGuiDepth = -1000;

    void Awake()
    {
		fadeTexture = new Texture2D(1, 1);
		backgroundStyle.normal.background = fadeTexture;
		// The default is five seconds; callers may overwrite it after Awake.
		duration = 5;
    }
    
    public void FadeIn()
    {
        // start the screen off with it being faded out
        SetScreenOverlayColor(new Color(0, 0, 0, 1));

        // then fade it back in
        StartFade(new Color(0, 0, 0, 0), duration);
    }

    public void FadeOut()
    {
        // start the screen off with it being faded in
        SetScreenOverlayColor(new Color(0, 0, 0, 0));

        // then fade it out
        StartFade(new Color(0, 0, 0, 1), duration);
    }
    
	void OnGUI()
	{
		// fade out or in? OnGUI runs for several events a frame, so the fade moves on the repaint alone.
		if (Event.current.type == EventType.Repaint && currentScreenOverlayColor != targetScreenOverlayColor)
		{
			// if fader is very close to target, just set it to the target

			if (Mathf.Abs(currentScreenOverlayColor.a - targetScreenOverlayColor.a) < Mathf.Abs(deltaColor.a) * Time.deltaTime)
			{
				currentScreenOverlayColor = targetScreenOverlayColor;
				SetScreenOverlayColor(currentScreenOverlayColor);
				deltaColor = new Color(0, 0, 0, 0);
			}
			else
			{
				// Example: duration 5 and delta alpha 0.2 per second at 60 fps give about 0.0033
				// per frame.
				SetScreenOverlayColor(currentScreenOverlayColor + deltaColor * Time.deltaTime);
			}
		}

		// only draw the texture if it's visible
		if (currentScreenOverlayColor.a > 0)
		{
			// set the depth so the overlay will be rendered above anything else
			GUI.depth = fadeGuiDepth;
			// The rectangle is padded past the screen edges so no border strip stays uncovered.
			GUI.Label(new Rect(-10, -10, Screen.width + 10, Screen.height + 10), fadeTexture, backgroundStyle);
		}
	}

	void SetScreenOverlayColor(Color newScreenOverlayColor)
	{
		currentScreenOverlayColor = newScreenOverlayColor;
		// A 1x1 texture is recoloured and Apply uploads it, so the GUI draw shows the new alpha.
		fadeTexture.SetPixel(0, 0, currentScreenOverlayColor);
		fadeTexture.Apply();
	}

	void StartFade(Color newScreenOverlayColor, float fadeDuration)
	{
		// A zero or negative duration jumps straight to the colour and does not divide by zero.
		if (fadeDuration <= 0)
		{
			SetScreenOverlayColor(newScreenOverlayColor);
		}
		else
		{
			// set the target
			targetScreenOverlayColor = newScreenOverlayColor;

			// calculate how fast we should fade
			deltaColor = (targetScreenOverlayColor - currentScreenOverlayColor) / fadeDuration;
		}
	}
}
