using UnityEngine;

/// <summary>
/// Drives the books, then chapters, then verses screens. Each Render call returns the state the
/// caller should draw on the next frame.
/// </summary>
public abstract class BibleRenderer {
	#region Members
	protected GUISkin guiSkin; 
	
	public enum RenderState { NONE_ST, SHOW_BOOKS_ST, SHOW_CHAPTERS_ST, SHOW_VERSES_ST }

	protected ScreenOrientation screenOrientation;
	protected Book currentBook;
	
	// We define the screen rect that we want our bible to render 
	protected Rect rect;
	protected RenderState renderState;
	protected float bibleTextPosY;
	
	// BibleBooksHandler and BibleDb
	BibleBooksHandler bibleBooksHandler;
	BibleDb bibleDb; 
	
	// Back button Rect
	Rect backButtonRect; 
	
	// Dimensions sizes
	float windowWidth; 
	float windowX;
	float windowY; 
	float windowHeight;
	float buttonWidth;
	protected float buttonHeight;
	float backButtonHeight;
	
	Vector2 scrollPosition;
	GUIContent[] books; 
	GUIContent[] chapters;
	#endregion
		
	#region Abstract methods
	// To be overridden by all concrete child Renderer classes  
	public abstract RenderState RenderVerses(); 
	#endregion 
	
	#region Constructors
	public BibleRenderer(GUISkin guiSkin, BibleBooksHandler bibleBooksHandler, BibleDb bibleDb)
	{
		this.guiSkin = guiSkin;
		this.bibleBooksHandler = bibleBooksHandler;
		this.bibleDb = bibleDb;
		this.renderState = RenderState.NONE_ST;
		rect = new Rect();
		backButtonRect = rect; 
		bibleTextPosY = 0; 
	}
	#endregion

	#region Private methods
	public void ResetScrollPosition()
	{
		scrollPosition = Vector2.zero; 
	}
	public virtual void TranslateBibleTextPosY(float y)
	{
		bibleTextPosY = 0;
	}
	/// <summary>
	/// The window is 95% of the screen wide and centred, 85% high, its top 5% of its height down.
	/// On a 1000x800 screen: x 25 to 975, y 34 to 714, buttons 102 high.
	/// </summary>
	protected void CalculateScreenExtents()
	{
		// For books, we want to render a scrolling list
		windowWidth = Screen.width * 0.95f;
		windowX = Screen.width * 0.5f - windowWidth * .5f; 
		windowHeight = Screen.height * 0.85f; 
		windowY = windowHeight * 0.05f;  
		rect.xMin = windowX; 
		rect.yMin = windowY;
		rect.xMax = windowX + windowWidth;
		rect.yMax = windowY + windowHeight;
		
		// The buttonHeight would be proportional to the height
		buttonHeight = rect.height * 0.15f; 
		backButtonHeight = rect.height * 0.15f;
	}
	#endregion 
	
	#region Protected methods
	/// <summary>
	/// Draws only the buttons that fall inside the visible scroll range. A click on a book builds
	/// the chapter labels, and a click on a chapter loads its verses. Button index i stands for
	/// book index i, or for chapter i+1.
	/// </summary>
	protected void DoScrollArea(Rect position, GUIContent[] buttons, int buttonHeight) 
	{
		float scrollableHeight = 0;
		int firstButton = 0; 
		
		if ( buttons.Length > 0 ) 
		{ 
			// When the list is empty, the scroll content is two button heights tall.
			scrollableHeight = (buttons.Length - 1) * buttonHeight; 
		} 
	
	    Rect viewRect = rect;
	    viewRect.x = 0;
	    viewRect.y = 0;
	    viewRect.width = position.width - 20; // Account for the width of the scroll bar
	    viewRect.height = scrollableHeight + buttonHeight * 2; // Make it a bit longer so we can see the last one on scroll.
		
		// Start scrollable area
	    scrollPosition = GUI.BeginScrollView(position, scrollPosition, viewRect, guiSkin.GetStyle("horizontalscrollbar"), guiSkin.GetStyle("verticalscrollbar"));
		
		// Go through the buttons
	    for (firstButton = 0; firstButton < buttons.Length; firstButton++)
		{
	        // If any part of the button is in the y range of the scrolled window, we have hit the first visible one.
	        if ((firstButton + 1) * buttonHeight > scrollPosition.y) 
			{ 
	            break;
			} 
		} 
		
		// Now draw buttons until we are beyond the visible window	
	    for (; firstButton < buttons.Length && (firstButton * buttonHeight) < (scrollPosition.y + position.height); firstButton++)
		{
			 
	        // We want a button at y position with height of buttonHeight
	        if (GUI.Button(new Rect(0, firstButton * buttonHeight, position.width - position.width * 0.075f, buttonHeight), buttons[firstButton]))
			{
				if ( RenderState.SHOW_BOOKS_ST == renderState )
				{
					// Depends on the books array being in the same order as bibleDb's list,
					// because both come from the same fetch.
					currentBook = bibleDb.GetBook(firstButton); 
					if ( null != currentBook ) 
					{
						chapters = new GUIContent[currentBook.NumChapters]; 
						for ( int i = 1; i <= currentBook.NumChapters; ++i ) 
						{ 
							chapters[i-1] = new GUIContent("Chapter " + i); 
						} 
						renderState = RenderState.SHOW_CHAPTERS_ST;
					}
				}
				else if ( RenderState.SHOW_CHAPTERS_ST == renderState )
				{ 
					if ( null != currentBook ) 
					{ 
						currentBook.Verses = bibleDb.FetchVerses(currentBook.Id, firstButton+1); 
						currentBook.CurrentChapter = firstButton+1; 
						renderState = RenderState.SHOW_VERSES_ST; 
					} 
				}
	        }
	    }
		// End Scroll area
	    GUI.EndScrollView();

	}
	#endregion 
	
	#region Public methods 
	public RenderState RenderBooks(GUIContent[] books)
	{
		// Set our GUI style to our skin
		GUI.skin = guiSkin; 
		CalculateScreenExtents();
		
		this.screenOrientation = Screen.orientation;
		this.renderState = RenderState.SHOW_BOOKS_ST;
				
        if ( null != books ) 
        {
	        GUI.BeginGroup(rect, string.Empty, guiSkin.GetStyle("box"));
			
	        DoScrollArea(rect, books, (int)buttonHeight);
			
	        GUI.EndGroup();
		}
				
		// Render back button
		backButtonRect.x = 0;
		backButtonRect.y = Screen.height - buttonHeight;
		backButtonRect.width = Screen.width;
		backButtonRect.height = buttonHeight;
		if ( GUI.Button(backButtonRect, "Back", guiSkin.GetStyle("button")) )
		{
				bibleBooksHandler.SendMessage("CloseBible");
				this.renderState = RenderState.NONE_ST;
		}
		
		return this.renderState;
	}
	public RenderState RenderChapters()
	{
		// Set our GUI style to our skin
		GUI.skin = this.guiSkin; 
		CalculateScreenExtents();
		this.screenOrientation = Screen.orientation;
		
		// Render our state first
		this.renderState = RenderState.SHOW_CHAPTERS_ST;
		
		if ( null != currentBook && null != chapters ) 
		{
			GUILayout.Label(currentBook.Name, GUILayout.Width(Screen.width));

		    GUI.BeginGroup(rect, string.Empty, guiSkin.GetStyle("box"));
			
			
	        DoScrollArea(rect, chapters, (int)buttonHeight);
			
	        GUI.EndGroup();
		}
		
		// Render back button
		backButtonRect.x = 0;
		backButtonRect.y = Screen.height - buttonHeight;
		backButtonRect.width = Screen.width;
		backButtonRect.height = buttonHeight;
		if ( GUI.Button(backButtonRect, "Back", guiSkin.GetStyle("button")) )
		{ 
				this.renderState = RenderState.SHOW_BOOKS_ST;
		}
		
		return this.renderState;
	}
	#endregion
}

/// <summary>
/// Single shared instance; picks the mobile renderer on Android and iPhone, and the Windows
/// renderer everywhere else.
/// </summary>
public class BibleRendererFactory
{
	public BibleRendererFactory() {}
	private static BibleRendererFactory me = new BibleRendererFactory();
	public static BibleRendererFactory Instance
	{ 
		get { return me; } 
	} 
	public BibleRenderer Create(GUISkin guiSkin, BibleBooksHandler bibleBooksHandler, BibleDb bibleDb)
	{
		if (   Application.platform == RuntimePlatform.Android
		    || Application.platform == RuntimePlatform.IPhonePlayer ) 
		{ 
			return new MobileBibleRenderer(guiSkin, bibleBooksHandler, bibleDb);
		}
		else 
		if (   Application.platform == RuntimePlatform.WindowsPlayer
			|| Application.platform == RuntimePlatform.OSXPlayer)
		{ 
			return new WindowsBibleRenderer(guiSkin, bibleBooksHandler, bibleDb);
		} 
		else 
		{ 
			// Unknown case 
			return new WindowsBibleRenderer(guiSkin, bibleBooksHandler, bibleDb);
		} 
	}
}
