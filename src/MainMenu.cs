/*
 * Draws two unlinked scrollbars with the immediate-mode GUI and keeps each one's value from frame
 * to frame; no other member reads the values.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private float vSbarValue;
    private float scrollPos;

    void Start()
    {
        this.scrollPos = 0.5f;
    }

    void Update()
    {

    }

    void OnGUI()
    {
        this.vSbarValue = GUILayout.VerticalScrollbar(this.vSbarValue, 1f, 10.0f, 0f);
        this.scrollPos = GUILayout.HorizontalScrollbar(scrollPos, 1.0f, 0f, 100.0f, "MyVerticalScrollbar");
    }
}
