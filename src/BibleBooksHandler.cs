using UnityEngine;

/// <summary>
/// Sits beside BibleDb: opens the database, fetches the books and draws the books, chapters or
/// verses as the renderer's state says. CloseBible ends the Bible.
/// </summary>
public class BibleBooksHandler : MonoBehaviour {
	#region Members
	public GUISkin guiSkin;
	
	BibleDb bibleDb;
	BibleRenderer bibleRenderer;
	BibleRenderer.RenderState renderState;
	bool requested;
	#endregion 
	
	#region Monobehaviour methods
	void Start () {
		bibleDb = GetComponent<BibleDb>();
		bibleRenderer = BibleRendererFactory.Instance.Create(guiSkin, this, bibleDb);
		renderState = BibleRenderer.RenderState.SHOW_BOOKS_ST;
		requested = false;
	}
	
	/// <summary>
	/// Opens the database and fetches the books once, after every Start has run, since BibleDb
	/// makes its connection in its own Start.
	/// </summary>
	void Update () {
		if ( false == requested ) 
		{
			requested = true;
			bibleDb.Open();
			bibleDb.FetchBooks();
		}
	}
	
	void OnGUI () {
		if ( false == requested ) 
			return;
		
		BibleRenderer.RenderState prevState = renderState;
		if ( BibleRenderer.RenderState.SHOW_BOOKS_ST == renderState ) 
		{
			renderState = bibleRenderer.RenderBooks(bibleDb.Books);
		}
		else if ( BibleRenderer.RenderState.SHOW_CHAPTERS_ST == renderState ) 
		{
			renderState = bibleRenderer.RenderChapters();
		}
		else if ( BibleRenderer.RenderState.SHOW_VERSES_ST == renderState ) 
		{
			renderState = bibleRenderer.RenderVerses();
		}
		
		// Each list starts at its top.
		if ( prevState != renderState ) 
		{
			bibleRenderer.ResetScrollPosition();
		}
	}
	#endregion 
	
	#region Public methods
	/// <summary>
	/// Sent by the renderer when Back is pressed on the books: closes the database and tells the
	/// altar to close the Bible.
	/// </summary>
	public void CloseBible()
	{
		bibleDb.Close();
		GameObject.FindGameObjectWithTag("MessageReceiver").SendMessage("CloseBible");
	}
	#endregion 
}
