/*
 * Draws a draggable, skinned GUI window that holds scrollable text under a title, and resizes it
 * to the screen on each DrawGUI call.
 */
using System;
using UnityEngine;

public class PodiumRenderer {

  private GUISkin guiSkin;
  private String text;
  private String title;
  private Vector2 scrollPosition;
  private Rect rect;

  private float windowX;
  private float windowY;
  private float windowWidth;
  private float windowHeight;
  private float labelHeight;

  public PodiumRenderer(GUISkin guiSkin, String title, String text) {
    this.guiSkin = guiSkin;
    this.title = title;
    this.text = text;
    rect = new Rect();
    CalculateScreenExtents();
  }

  /// <summary>
  /// Example on a 1000 by 800 screen: width 950, x 25, y 480, height 760, scroll area 304; the rect
  /// spans x 25 to 975 and y 480 to 1240.
  /// </summary>
  private void CalculateScreenExtents() {
    windowWidth = Screen.width * 0.95f;
    windowX = Screen.width * 0.5f - windowWidth * 0.5f;
    windowY = Screen.height * 0.6f;
    windowHeight = Screen.height * 0.95f;
    labelHeight = windowHeight * 0.4f;
    rect.xMin = windowX;
    rect.yMin = windowY;
    rect.xMax = windowX + windowWidth;
    rect.yMax = windowY + windowHeight; 
  }
                                               
  private void CreateWindow(int windowId) {
    scrollPosition = GUILayout.BeginScrollView(scrollPosition, GUI.skin.GetStyle("box"), GUILayout.Height(labelHeight));
    GUILayout.Label(text, GUI.skin.GetStyle("label"));
    GUILayout.EndScrollView();
    GUI.DragWindow();
  }

  public void DrawGUI() {
    GUI.skin = guiSkin;
    CalculateScreenExtents();
    // The extents are recomputed just before this call, so the position GUI.Window returns after a
    // drag is replaced on the next call.
    rect = GUI.Window(2, rect, CreateWindow, title, GUI.skin.GetStyle("window"));
  }
}
