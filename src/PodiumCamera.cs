/*
 * Fades the tagged ScreenFader in over a duration of 2 when started.
 */
using UnityEngine;

public class PodiumCamera: MonoBehaviour {

  private ScreenFader fader;

  void Start() {
    fader = GameObject.FindGameObjectWithTag("ScreenFader").GetComponent<ScreenFader>();
    fader.duration = 2;
    fader.FadeIn();
  }
}
