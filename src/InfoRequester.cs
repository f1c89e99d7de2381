using UnityEngine;

public class InfoRequester {

	/// <summary>
	/// initialize the request quries that this info requester is going to make to the url
	/// If it fails, offlineInfo will be parsed.
	/// </summary>
	/// <param name="guiSkin">
	/// A <see cref="GUISkin"/> : the skin used for the text label
	/// </param>
	/// <param name="url">
	/// A <see cref="System.String"/>: the url that is being checked for info
	/// </param>
	public InfoRequester (GUISkin guiSkin, string url){
		this.guiSkin = guiSkin;
		this.url = url;
		state = RequestState.TRY_REQUEST_ST;
		maxNumRequests = DEFAULT_MAX_REQUESTS;
		textLabel = TextLabelFactory.Instance.CreateMovingText (guiSkin, string.Empty, true);
		textLabel.FontFactor = 1.0f;
	}

	/// <summary>
	/// Another concernt of the state machine
	/// </summary>
	public enum RequestState {TRY_REQUEST_ST, REQUESTED_ST};
	
	// change this only when updating InfoServer
	protected const int REQUEST_FREQUENCY_SECS = 10;
	// used as a magic number for maximum num requests. If we don't find this many requests its ok.
	protected const int DEFAULT_MAX_REQUESTS = 50;

	protected string url;
	protected GUISkin guiSkin;

	protected char[] requestDelims = {'\n'};
	protected char[] nameDelims = {'|'};
	
	//== store these
	protected int maxNumRequests;
	protected TextLabel textLabel;
	protected string info;
	protected string offlineInfo;
	//===========
	
	protected RequestState state;
	
	/// <summary>
	/// The checksum sits between two of these markers after the closing bracket.
	/// </summary>
	private const char EOT = '~';
	private const int BAD_CRC = -1;
	private const int SEED = 477599;
	
	public int RequestFrequencySecs{
		get{
			return REQUEST_FREQUENCY_SECS;
		}
	}
	
	public string Info{
		set {
			info = value;
		}
		get {
			return info;
		}
	}
	
	public string OfflineInfo{
		set {
			offlineInfo = value;
		}
		get {
			return offlineInfo;
		}
	}
	
	public RequestState State{
		set{
			state = value;
		}
		
		get{
			return state;
		}
	}
	
	/// <summary>
	/// Makes a request and parses it immediatley. This is mostly for testing.
	/// </summary>
	void MakeFakeRequest ()
	{		
		if(state == RequestState.TRY_REQUEST_ST){
			info = "{";
			//large request
			for(int i = 0; i < DEFAULT_MAX_REQUESTS; ++i){
				info = info + i + " Name" + "|";
				info += "lskdjflkjs f sljklfkj s df klsjldfjkj lksj ldjk fj slk dfljk kl sd fkl sj dlkfkl sjkldf" +'\n';
			}
			info += "}";
			
			ParseRequest ();
			state = RequestState.REQUESTED_ST;
		}
	}
	
	public virtual WWW MakeRequest ()
	{
		// Start a download of the given URL
		if(state == RequestState.TRY_REQUEST_ST){
			return new WWW (url);
		}
		return null;
	}
	
	/// <summary>
	/// Extracts the cyclic redundancy check from the info.
	/// </summary>
	/// <returns>
	/// An <see cref="System.Int32"/> : the crc. If there is a problem the value against which sound should test is: BAD_CRC
	/// </returns>
	/// <param name='info'>
	/// An <see cref="System.String"/> : the non-delimited part of the info string
	/// </param>
	/// <param name='firstTildaPos'>
	/// An <see cref="System.Int32"/> : the first tild that preceeds the crc value
	/// </param>
	/// <param name='secondTildaPos'>
	/// An <see cref="System.Int32"/> : the second tide that ends the crc value
	/// </param>
	private int ExtractCrc (string info, int firstTildaPos, int secondTildaPos)
	{
		int crc = BAD_CRC;
		
		// This rejects strings too short to hold a digit after the first marker.
		if(info.Length < firstTildaPos+2)
		{
			return BAD_CRC;
		}
		
		string crcStr = info.Substring (firstTildaPos+1, secondTildaPos - firstTildaPos - 1);
		
		bool success = int.TryParse (crcStr, out crc);
		
		if(!success) {
			return BAD_CRC;
		}
		
		return crc;
		
	}
	
	private int CalculateCrc (string info, int crc){
		// The brackets are put back so the checksum covers the same span the server framed.
		string nonDelimted = "{" + info + "}";
		return new Crc (SEED, nonDelimted.ToCharArray()).GetCrc ();
	}

	
	/// <summary>
	/// Parses the request. If the server is alive, the info is fetched from it. Otherwise offline info is obtained.
	/// </summary>
	public virtual void ParseRequest(){
		//fetched info is updated to reflect and info for each requested resource
		//and info for one resource is delimited with '\n'
		//first line is always the id and may be empty if everything is evil
		//every other line is empty (delim by '\n')
		//each line is similarl: name | id | value
		//should be of the following format:
		
		/* {     Notice: each line has this format; also there is empty space after open/close brackets
		   Garnono Kiwanuka|1|D#m|4.56
		   Burial|5|C#m|3.86
		   ...
   		}~<some large number with no commas>~:
		*/
		
		// To account for the offline case if the info is "" (empty) then its offline
		if(info == null || info.Length <4){
			info = offlineInfo;
			return;
		}
		
		//for every resource determine its name and update the file info to show this info
		//the format should be the same as the resources in TextInfo.initResources(int resourceIndex)
		//or its taken as offline
		int beginBracket = info.IndexOf ('{');
		int endBracket = info.LastIndexOf ('}');
		int firstTilda = info.IndexOf (EOT);
		int secondTilda = info.LastIndexOf (EOT);
		int diff = endBracket - beginBracket;
		
		// the entire first half is not there or there is nothing between the open and close bracket
		if(diff < 3 || firstTilda < 2 || secondTilda <= firstTilda){
			info = offlineInfo;
			return;
		}
		
		// quit if the crc value was not read correctly
		int crc = ExtractCrc (info, firstTilda, secondTilda);
		
		// A checksum that parses to -1 is also treated as bad.
		if(crc == BAD_CRC){
			info = offlineInfo;
			return;
		}
		
		//the actual info chopping
		string nonDelimited = info.Substring (beginBracket+1, endBracket-beginBracket-1);
		
		int crcCheck = CalculateCrc (nonDelimited, crc);
		
		if(crc != crcCheck) {
			info = offlineInfo;
			return;
		}
		
		string[] requests = nonDelimited.Split (requestDelims);
		// At most maxNumRequests lines are used; any beyond that are dropped.
		int numReqs = Mathf.Min(requests.Length, maxNumRequests);
		
		info = string.Empty;
		
		for(int i = 0; i < numReqs; ++i) {
			string[] heading_content = requests[i].Split (nameDelims);
			
			// Each line keeps only its first two fields, name and id, as two lines; a line without
			// '|' adds nothing.
			if(heading_content.Length > 1){
				info += heading_content[0] + '\n';
				info += heading_content[1] + '\n';
			}
			
			// A blank line separates entries, but none follows the last one.
			if(i < numReqs-1){
				info += '\n';
			}
		}
	}
}
