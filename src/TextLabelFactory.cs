using UnityEngine;

/// <summary>
/// Singleton that picks the text view by platform: touch labels on Android, which alone gets touch
/// input from InputHandlerFactory, desktop labels everywhere else.
/// </summary>
public class TextLabelFactory {
	private static TextLabelFactory me = new TextLabelFactory();

	public static TextLabelFactory Instance {
		get {
			return me;
		}
	}

	private bool IsMobile() {
		return Application.platform == RuntimePlatform.Android;
	}

	/// <summary>
	/// A label with a Back button.
	/// </summary>
	public TextLabel Create(GUISkin guiSkin, string title) {
		return CreateMovingText(guiSkin, title, true);
	}

	/// <summary>
	/// withBackButton true gives the label with a Back button; false the Basic one without.
	/// </summary>
	public TextLabel CreateMovingText(GUISkin guiSkin, string title, bool withBackButton) {
		if (IsMobile()) {
			if (withBackButton) {
				return new MobileTextLabel(guiSkin, title);
			}
			return new BasicMobileTextLabel(guiSkin, title);
		}
		if (withBackButton) {
			return new WindowsTextLabel(guiSkin, title);
		}
		return new BasicWindowsTextLabel(guiSkin, title);
	}
}
