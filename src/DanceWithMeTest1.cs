/*
 * Steps through an array of pick objects in time with a song. The Start button plays the clip and
 * shows the first element. Start queues switches at 14 and 33 seconds after the scene loads, not
 * after the click. Each switch hides element toWhich-1 and shows element toWhich, so the array
 * needs at least three entries.
 */
using UnityEngine;

public class DanceWithMeTest1 : MonoBehaviour
{

    public AudioClip audioClip;

    public GameObject[] garnonoGuitarPickPart3Prefabs;

    System.Collections.IEnumerator CoStartSong()
    {
        yield return new WaitForSeconds(1);
        AudioSource aus = GetComponent<AudioSource>();
        aus.PlayOneShot(audioClip);
    }

    void OnGUI()
    {
        if (GUILayout.Button("Start"))
        {
            StartCoroutine(CoStartSong());
            garnonoGuitarPickPart3Prefabs[0].SetActive(true);
        }
    }

    void Start()
    {
        StartCoroutine(CoSwitchPickingGarnonoPart3(14, 1));
        StartCoroutine(CoSwitchPickingGarnonoPart3(33, 2));
    }

    System.Collections.IEnumerator CoSwitchPickingGarnonoPart3(int when, int toWhich)
    {
        yield return new WaitForSeconds(when);
        garnonoGuitarPickPart3Prefabs[toWhich - 1].SetActive(false);
        garnonoGuitarPickPart3Prefabs[toWhich].SetActive(true);
    }
}
