/*
 * Plain holder for one prayer request, made up of an id, a name and the request text, with all
 * three joined into a single string by ToString.
 */
using UnityEngine;

public class PrayerRequest
{
	#region Fields 
	private int id;
	private string name;
	private string request; 
	#endregion
	
	#region Constructors
	public PrayerRequest()
	{ 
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
	public string Request
	{ 
		get { return request; } 
		set { request = value; }
	}
	#endregion 
	
	public override string ToString()
	{
		return "id=" + id + 
		",name=" + name +
		",request=" + request;
	}
}
