/*
 * Opens and closes one hover prefab instance, fading the screen in over a duration of 2 on each
 * call. The tagged ScreenFader must exist when the constructor runs.
 */
using System;
using UnityEngine;

public class HoverCollisionHandler {

  private GameObject hoverPrefab;
  private UnityEngine.Object hoverInstance;
  private ScreenFader fader;

  public HoverCollisionHandler(GameObject hoverPrefab) {
    this.hoverPrefab = hoverPrefab;
    hoverInstance = null;
    fader = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<ScreenFader>();
  }

  public UnityEngine.Object HoverInstance {
    get {
      return hoverInstance;
    }
  }

  public void CreatePodiumInstance() {
    fader.duration = 2;
    fader.FadeIn();
    // Overwrites any earlier instance without destroying it, so callers check HoverInstance first.
    hoverInstance = UnityEngine.Object.Instantiate(hoverPrefab);
  }

  public void DestroyPodiumInstance() {
    fader.duration = 2;
    fader.FadeIn();
    if (hoverInstance != null)
    {
      UnityEngine.Object.Destroy(hoverInstance);
      hoverInstance = null;
    }
  }
}
