/*
 * Desktop renderer for the verses screen. It shows the current chapter's text in a label titled
 * with the book name, and goes back to the chapter list when the label reports it is done.
 */
using UnityEngine;

public class WindowsBibleRenderer : BibleRenderer {
	#region Members
	Vector2 scrollForVerses;
	Rect backBtnRect; 
	TextLabel winTextLabel; 
	#endregion 
	
	#region Constructors
	public WindowsBibleRenderer(GUISkin guiSkin, BibleBooksHandler bibleBooksHandler, BibleDb bibleDb) 
	: base(guiSkin, bibleBooksHandler, bibleDb)
	{
		winTextLabel = TextLabelFactory.Instance.Create(guiSkin, string.Empty);
	}
	#endregion 
	
	#region Public methods
	public override RenderState RenderVerses()
	{
		// With no current book, nothing is drawn and the state is returned unchanged.
		if ( null != currentBook )
		{			
			winTextLabel.Title = currentBook.Name;
			if ( winTextLabel.Render(currentBook.Verses) )
			{
				this.renderState = RenderState.SHOW_CHAPTERS_ST;
			}
		}
		
		return this.renderState;
	}
	#endregion
}
