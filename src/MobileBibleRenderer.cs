using UnityEngine;

public class MobileBibleRenderer : BibleRenderer {
	#region Members
	TextLabel mobileTextLabel; 
	#endregion 
	
	#region Constructors
	public MobileBibleRenderer(GUISkin guiSkin, BibleBooksHandler bibleBooksHandler, BibleDb bibleDb) 
	: base(guiSkin, bibleBooksHandler, bibleDb)
	{
		mobileTextLabel = TextLabelFactory.Instance.Create(guiSkin, string.Empty);
	}
	#endregion 
	
	#region Public methods
	/// <summary>
	/// Shows the verses of the current chapter through the touch label, which drags and pinches;
	/// Back returns to the chapter list.
	/// </summary>
	public override RenderState RenderVerses()
	{
		if ( null != currentBook )
		{			
			mobileTextLabel.Title = currentBook.Name;
			if ( mobileTextLabel.Render(currentBook.Verses) )
			{
				mobileTextLabel.Reset();
				this.renderState = RenderState.SHOW_CHAPTERS_ST;
			}
			else
			{
				mobileTextLabel.ScaleFontOnInput();
			}
		}
		
		return this.renderState;
	}
	#endregion
}
