/*
 * Start finds the ArcJourneyCollisionHandler on the object tagged ArcJourney, then builds a
 * PodiumRenderer titled "Bio" from the inspector skin and the bio field.
 */
using UnityEngine;

public class AboutSong : MonoBehaviour {
    public GUISkin guiSkin;
    private string bio; 
    private PodiumRenderer podiumRenderer;
    private ArcJourneyCollisionHandler arcJourneyCollisionHandler;

    private void Start() {
        arcJourneyCollisionHandler = GameObject.FindGameObjectWithTag(
            "ArcJourney").GetComponent<ArcJourneyCollisionHandler>();

        podiumRenderer = new PodiumRenderer(guiSkin, "Bio", bio);
    }
}
