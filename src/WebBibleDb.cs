/*
 * Builds a fixed table of 66 books, each with a 1-based id and a chapter count.
 */
using UnityEngine;

public class WebBibleDb : MonoBehaviour {
	#region Members
	Book[] books; 
	#endregion 
	
	#region Monobehavior methods
	void Start () 
	{
		books = new Book[66];
		//Genesis; Exodus; Leviticus; Numbers; Deuteronomy; Joshua; Judges; Ruth; 1 Samuel; 2 Samuel;1 Kings;2 Kings;1 Chronicles;2 Chronicles;Ezra; Nehemiah; Esther; Job; Psalms; Proverbs;Ecclesiastes; Song of Solomon; Isaiah; Jeremiah; Lamentations; Ezekiel; Daniel;Hosea;Joel;Amos;Obadiah;Jon;Micah;Nahum;Habakkuk;Zephaniah;Haggai;Zechariah;Malachi;Matthew;Mark;Luke;John;Acts;Romans;1 Corinthians;2 Corinthians; Galatians;Ephesians; Philippians; Colossians;1 Thessalonians;2 Thessalonians;1 Timothy;2 Timothy; Titus; Philemon; Hebrews; James;1 Peter;2 Peter;1 John;2 John;3 John; Jude; Revelations;
		books[0] = new Book(1, "Genesis", 50); 
		// The array index is always the id minus one, so books[1] holds id 2.
		books[1] = new Book(2, "Exodus", 40);
		books[2] = new Book(3, "Leviticus", 27);
		books[3] = new Book(4, "Numbers", 36);
		books[4] = new Book(5, "Deuteronomy", 34);
		books[5] = new Book(6, "Joshua", 24);
		books[6] = new Book(7, "Judges", 21);
		books[7] = new Book(8, "Ruth", 4);
		books[8] = new Book(9, "1 Samuel", 31);
		books[9] = new Book(10, "2 Samuel", 24);
		books[10] = new Book(11, "1 Kings", 22);
		books[11] = new Book(12, "2 Kings", 25);
		books[12] = new Book(13, "1 Chronicles", 29);
		books[13] = new Book(14, "2 Chronicles", 36);
		books[14] = new Book(15, "Ezra", 10);
		books[15] = new Book(16, "Nehemiah", 13);
		books[16] = new Book(17, "Esther", 10);
		books[17] = new Book(18, "Job", 42);
		// Psalms, with id 19 at index 18, has 150 chapters, the most of any entry.
		books[18] = new Book(19, "Psalms", 150);
		books[19] = new Book(20, "Proverbs", 31);
		books[20] = new Book(21, "Ecclesiastes", 12);
		books[21] = new Book(22, "Song of Solomon", 8);
		books[22] = new Book(23, "Isaiah", 66);
		books[23] = new Book(24, "Jeremiah", 52);
		books[24] = new Book(25, "Lamentations", 5);
		books[25] = new Book(26, "Ezekiel", 48);
		books[26] = new Book(27, "Daniel", 12);
		books[27] = new Book(28, "Hosea", 14);
		books[28] = new Book(29, "Joel", 3);
		books[29] = new Book(30, "Amos", 9);
		books[30] = new Book(31, "Obadiah", 1);
		// The name "Jon" is kept exactly as written, with 4 chapters.
		books[31] = new Book(32, "Jon", 4);
		books[32] = new Book(33, "Micah", 7);
		books[33] = new Book(34, "Nahum", 3);
		books[34] = new Book(35, "Habakkuk", 3);
		books[35] = new Book(36, "Zephaniah", 3);
		books[36] = new Book(37, "Haggai", 2);
		books[37] = new Book(38, "Zechariah", 14);
		books[38] = new Book(39, "Malachi", 4);
		books[39] = new Book(40, "Matthew", 28);

		// The entries continue in the same order, from id 41 at index 40 through to id 66 at index
		// 65.
		books[40] = new Book(41, "Mark", 16);
		books[41] = new Book(42, "Luke", 24);
		books[42] = new Book(43, "John", 21);
		books[43] = new Book(44, "Acts", 28);
		books[44] = new Book(45, "Romans", 16);
		books[45] = new Book(46, "1 Corinthians", 16);
		books[46] = new Book(47, "2 Corinthians", 13);
		books[47] = new Book(48, "Galatians", 6);
		books[48] = new Book(49, "Ephesians", 6);
		books[49] = new Book(50, "Philippians", 4);
		books[50] = new Book(51, "Colossians", 4);
		books[51] = new Book(52, "1 Thessalonians", 5);
		books[52] = new Book(53, "2 Thessalonians", 3);
		books[53] = new Book(54, "1 Timothy", 6);
		books[54] = new Book(55, "2 Timothy", 4);
		books[55] = new Book(56, "Titus", 3);
		// Philemon, 2 John, 3 John, Obadiah and Jude each have one chapter, so each chapter list
		// would hold a single entry.
		books[56] = new Book(57, "Philemon", 1);
		books[57] = new Book(58, "Hebrews", 13);
		books[58] = new Book(59, "James", 5);
		books[59] = new Book(60, "1 Peter", 5);
		books[60] = new Book(61, "2 Peter", 3);
		books[61] = new Book(62, "1 John", 5);
		books[62] = new Book(63, "2 John", 1);
		books[63] = new Book(64, "3 John", 1);
		books[64] = new Book(65, "Jude", 1);
		// Each Book made here has null Verses and a CurrentChapter of 0, because the
		// three-argument constructor sets neither.
		books[65] = new Book(66, "Revelations", 22);
	}
	
	void Update () {
	
	}
	#endregion 
}
