/// <summary>
/// Plain holder pairing a book name with its chapter count, with both printed together by ToString.
/// </summary>
public class BookItem
{
	private string name; 
	private int numChapters;
	
	public BookItem()
	{
		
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
	
	public override string ToString()
	{
		return "name=" + name + ",numChapters=" + numChapters;
	}
}
