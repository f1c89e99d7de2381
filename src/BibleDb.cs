/*
 * Keeps a read-only store of books and verses in an SQLite file. On first use it copies the
 * bundled file from streaming assets to the persistent data path, then opens that copy. On Android
 * the copy and open run in a coroutine, so Open returns before the database is ready, and
 * CoFetchBooks polls the open flag before querying. Start must run first because it creates the
 * SQLiteDB that every query uses. Every step appends a line to text, which is exposed as a running
 * log through Text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO; 

public class BibleDb : MonoBehaviour {
	#region Members
	/// <summary>
	/// The leading slash is needed because the name is appended straight onto the streaming assets
	/// and persistent data directory paths.
	/// </summary>
	private const string DB_FILE_NAME = "/arc_journey_bible.db"; 
	private string text;
	private SQLiteDB db;
	private bool open;
	private bool fetchedBooks;
	private GUIContent[] books;
	IList<Book> bookList;
	#endregion 
	
	#region Monobehaviour methods
	void Start () {
		db = new SQLiteDB();
		text = "BibleDb\n";
		open = false;
		fetchedBooks = false;
	}
	#endregion
	
	#region Private methods
	/// <summary>
	/// FileMode.Create truncates any existing file, so only the first len bytes of the array end up
	/// in it.
	/// </summary>
	private void CopyFile(string fileName, byte[] bytes, int len) 
	{
	    using (var writer = new BinaryWriter(File.Open(fileName, FileMode.Create)))
	    {
		    writer.Write(bytes, 0, len);
		    writer.Close();	
			text += "Copied file: " + fileName + "\n";
	    }
	}
	
	/// <summary>
	/// Reports whether the persistent copy is present and logs the result either way.
	/// </summary>
	private bool CheckPersistentFile()
	{
		bool exists = false;
		string outFileName = Application.persistentDataPath + DB_FILE_NAME; 
		if ( File.Exists(outFileName) ) 
		{
			text += "File already exists: " + outFileName + "\n";
			exists = true;
		}
		else
		{
			text += "File does NOT exist: " + outFileName + "\n";
		}
		
		return exists;
	}
	
	/// <summary>
	/// Calling this again after a successful open returns true without reopening. A failed open
	/// logs the exception message and returns false instead of throwing.
	/// </summary>
	private bool OpenDb(string fileName)
	{
		if ( open ) 
			return true;

		try {
			db.Open(fileName);
			open = true;
			text += "Success in opening: " + fileName + "\n";
			return true;
		}
		catch (System.Exception e)
		{
			text += "Exception thrown: " + e.Message + "\n";
			open = false;
			return false;
		}
	}
	
	/// <summary>
	/// Used on every platform except Android. An existing persistent copy is never overwritten, so
	/// the database is copied only on the first run.
	/// </summary>
	private bool OpenDbForWindows()
	{ 
		string inFileName = Application.streamingAssetsPath + DB_FILE_NAME; 
		string outFileName = Application.persistentDataPath + DB_FILE_NAME; 

		text += "inFileName=" + inFileName + "\n";
		text += "outFileName=" + outFileName + "\n";
		
		bool exists = CheckPersistentFile();
		
		if ( false == exists ) 
		{
			text += " DB does not exist, so creating it.\n"; 
			File.Copy(inFileName, outFileName);
		} 
		else 
		{ 
			text += " DB already exists.\n";
		}
					
		return OpenDb(outFileName);
	}
	
	/// <summary>
	/// On Android the streaming assets live inside the packaged app, so the file is read through
	/// WWW rather than File, and yielding waits for the download to finish.
	/// </summary>
	private IEnumerator OpenDbForAndroid()
	{
		bool exists = CheckPersistentFile(); 
		string outFileName = null; 
		
		if ( false == exists ) 
		{ 
			text += "DB doesn't exist, to creating...\n";

			string url = Application.streamingAssetsPath + DB_FILE_NAME; 
			
			// Open it from Android .apk as web access
			text += "url=" + url + "\n";
			WWW www = new WWW(url); 
			yield return www;
			if ( null == www.error )
			{
				outFileName = Application.persistentDataPath + DB_FILE_NAME; 
				
				text += "Will copy DB to: " + outFileName + "\n";
				
			    using (var writer = new BinaryWriter(File.Open(outFileName, FileMode.Create)))
			    {
				    writer.Write(www.bytes);
				    writer.Close();	
					text += "Copied file: " + outFileName + " of size: " + www.bytes.Length + "\n"; 
			    }
			}
			else
			{
				text += "There was an WWW error: " + www.error + "\n"; 
			}
		} 
		else 
		{ 
			text += "DB already exists.\n";
			outFileName = Application.persistentDataPath + DB_FILE_NAME; 
		}
		
		// outFileName is still null only when the download reported an error.
		if ( null != outFileName ) 
		{
			OpenDb(outFileName); 
		}
		else 
		{
			open = false;
			text += "Unable to open database.\n"; 
		}
	}
	#endregion
	
	#region Public Methods
	public string Text
	{
		get { return this.text; }
	}
	public GUIContent[] Books
	{
		get { return this.books; }
	}
	/// <summary>
	/// Returns null for an index out of range, or when the book list has not been created yet.
	/// </summary>
	public Book GetBook(int which)
	{
		if ( null == bookList ) 
			return null;
		
		if ( which >= 0 && which < bookList.Count ) 
		{
			return bookList[which]; 
		} 
		else 
		{ 
			return null; 
		} 
	} 
	/// <summary>
	/// After Close, db is null, so this returns false even if open was never cleared.
	/// </summary>
	public bool IsOpen()
	{
		if ( null == db ) 
			return false;
		
		return open;
	}
	/// <summary>
	/// On Android this returns true as soon as the coroutine starts, while the database may still
	/// be closed. Use IsOpen, or rely on CoFetchBooks waiting, to know when it is ready.
	/// </summary>
	public bool Open()
	{
		if ( open ) 
		{ 
			return true;
		} 
		
		if ( Application.platform != RuntimePlatform.Android )
		{
			return OpenDbForWindows();
		}
		else if ( Application.platform == RuntimePlatform.Android )
		{
			StartCoroutine(OpenDbForAndroid());
			return ( true );
		}
		
		return false;
	}
	public void Close()
	{
		if ( null != db ) 
		{
			db.Close();
			db = null;
			text += "Closed database.\n"; 
		} 
		open = false;
	}
	/// <summary>
	/// Waits, a second at a time, until an asynchronous open has finished, and then queries.
	/// </summary>
	private IEnumerator CoFetchBooks ()
	{
		while ( false == open ) 
			yield return new WaitForSeconds(1);
		
		// The list is created before the query, so if the query throws, GetBook still sees a list,
		// which may be empty or partly filled.
		bookList = new List<Book>();
		
		try
		{		
			text += "Preparing query: " + db.ToString() + "\n";
			SQLiteQuery sqlQuery = new SQLiteQuery(db, "select id, name, numchapters from books order by id asc");
			text += "after sqlQuery ctor\n"; 
			
			while(sqlQuery.Step()) 
			{  
				int id = sqlQuery.GetInteger("id");
				string name = sqlQuery.GetString("name");
				int numChapters = sqlQuery.GetInteger("numchapters"); 
				
				Book b = new Book(id, name, numChapters); 
				bookList.Add(b);
			}
			sqlQuery.Release();	
		}
		catch ( System.Exception e )
		{
			text += "Severe exception: " + e.Message;
		}
		
		
		// With no rows, books stays null. RenderBooks checks for null and skips drawing the list
		// in that case.
		if ( bookList.Count > 0 ) 
		{ 
			books = new GUIContent[bookList.Count]; 
			
			for ( int i = 0; i < bookList.Count; ++i ) 
			{ 
				books[i] = new GUIContent(bookList[i].Name); 
			}
		} 
		
		// This is set even when the query failed, so a later FetchBooks will not try again.
		fetchedBooks = true;
	}
	public void FetchBooks()
	{
		if ( fetchedBooks ) 
			return;
		text += "I'm starting CoFetchBooks\n";
		StartCoroutine(CoFetchBooks ());
	}
	public string FetchVerses(int whichBook, int whichChapter)
	{
		// The two integers are concatenated into the SQL text. For example, book 1, chapter 3
		// filters on book_id = 1 and chapter = 3.
		string query = "select verse, words from verses where book_id = " + whichBook + " and chapter = " + whichChapter + " order by verse asc";
		
		string chapterText = string.Empty; 
		try 
		{ 
			SQLiteQuery sqlQuery = new SQLiteQuery(db, query);
			while(sqlQuery.Step()) 
			{  
				
				int verseNumber = sqlQuery.GetInteger("verse");
				string words = sqlQuery.GetString("words");
				// Builds a single line such as "1 words 2 words ", with a trailing space. If there
				// are no rows or an error occurs, the result is the empty string.
				chapterText += verseNumber + " " + words + " "; 
			}
			sqlQuery.Release();
		}
		catch ( System.Exception e ) 
		{ 
			text += "Severe exception for verses: " + e.Message;
		} 
		
		return chapterText;
	}
	#endregion 
}
