/*
 * Holds one book's id, name and chapter count as loaded from the database. Verses and
 * CurrentChapter are filled in later, when the renderer opens a chapter of that book.
 */
using UnityEngine;

public class Book
{ 
	#region Members
	private int id; 
	private string name;
	private int numChapters;
	private string verses;
	private int currentChapter;
	#endregion 
	
	#region Constructors
	/// <summary>
	/// Name and verses remain null here.
	/// </summary>
	public Book()
	{
		id = 0;
		numChapters = 0;
		currentChapter = 0;
	}
	/// <summary>
	/// Verses stays null and currentChapter stays 0 until a chapter is selected.
	/// </summary>
	public Book(int id, string name, int numChapters)
	{ 
		this.id = id;
		this.name = name;
		this.numChapters = numChapters; 
	}
	#endregion 
	
	#region Properties
	public int Id
	{ 
		get { return id; } 
		set { id = value; }
	}
	public string Name
	{ 
		get { return name; } 
		set { name = value; }
	} 
	
	public int NumChapters
	{ 
		get { return numChapters; }
		set { numChapters = value; }
	}
	
	public string Verses
	{ 
		get { return verses; } 
		set { verses = value; } 
	}
	
	public int CurrentChapter
	{ 
		get { return this.currentChapter; } 
		set { this.currentChapter = value; }
	}
	#endregion 
	
	#region Overriden methods
	public override string ToString()
	{
		return "id=" + id + 
		",name=" + name +
		",numChapters=" + numChapters + 
		",currentChapter=" + currentChapter + 
		",verses=" + verses;
	}
	#endregion 
}
