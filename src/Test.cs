/*
 * Draws a scroll list of 2000 buttons inside a 200 by 300 box and draws only the buttons that fall
 * in the visible part.
 */
using UnityEngine;

public class Test : MonoBehaviour
{
	private Vector2 listScroller;
	private GUIContent[] bunchOfButtons;
	
	
	// Use this for initialization
	void Start ()
    {
		bunchOfButtons = new GUIContent[2000];
		for( int i = 0; i < bunchOfButtons.Length; ++i )
		{
			bunchOfButtons[i] = new GUIContent("Button");	
		}
	}

	void OnGUI()
	{
		GUI.BeginGroup( new Rect(0,0,200,300), string.Empty, "box" );
		DoScrollArea( new Rect(0,0,200,300), bunchOfButtons, 32 );

		GUI.EndGroup();
	}
	
	void DoScrollArea( Rect position, GUIContent[] buttons, int buttonHeight )
	{
		float height = 0f;
		int firstButtonInView = 0;

		if( buttons.Length > 0 )
		{
			// Together with the added buttonHeight in the view rect, the content height is n times
			// buttonHeight.
			height = (buttons.Length - 1) * buttonHeight;
		}

		listScroller = GUI.BeginScrollView( position, listScroller, new Rect(0,0,position.width - 20, height + buttonHeight ) );

		for( firstButtonInView = 0; firstButtonInView < buttons.Length; firstButtonInView++ )
		{
			// Finds the first button whose bottom edge is below the scroll offset. With a y of 100
			// and a height of 32, the bottoms are 32, 64, 96 and 128, so index 3 is first.
			if( ((firstButtonInView + 1) * buttonHeight) > listScroller.y )
				break;
		}

		for( ; firstButtonInView < buttons.Length; firstButtonInView++ )
		{
			// Stops once a button's top is at or past the bottom of the view. With a y of 100 and
			// a view height of 300 that limit is 400, so indexes 3 to 12 are drawn.
			if( firstButtonInView * buttonHeight >= listScroller.y + position.height )
				break;

			GUI.Button( new Rect(0, firstButtonInView * buttonHeight, 
			                     position.width - 16, buttonHeight ),  
			           	buttons[firstButtonInView] );
		}
		GUI.EndScrollView();
	}
}
