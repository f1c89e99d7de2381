/*
 * Plays a song and swaps guitar and finger-pluck prefabs on stage at fixed offsets in seconds. The
 * on-screen Start button shows the first guitar object, starts the song, and starts every stage
 * coroutine at once, so each one counts its delay from the click rather than from the previous
 * stage. The instance fields pass ownership from stage to stage: each stage destroys the object
 * the earlier stage created and clears its field, then creates its own. The ascending constants
 * set the order, so the handoffs stay correct only while each time is greater than the one before
 * it.
 */
using System;
using UnityEngine;

public class DanceWithMeTest : MonoBehaviour
{
    private const int START_TIME = 0;
    private const int START_FIRST_FINGER_PLUCK_TIME = 106;
    private const int START_SECOND_SOLO_TIME = 148;
    private const int START_SECOND_FINGER_PLUCK_TIME = 199;
    private const int START_THIRD_SOLO_TIME = 244;
    private const int CREATE_SINGLE_PICK_TIME = 294;
    private const int START_THIRD_FINGER_PLUCK_TIME = 295;

    public AudioClip audioClip;

    public GameObject garnonoGuitarPrefab1a;
    public GameObject garnonoGuitarPrefab1b;
    public GameObject garnonoGuitarPrefab2;
    public GameObject garnonoGuitarPrefab3;
    public GameObject garnonoFingerPluckPrefab1;
    public GameObject garnonoFingerPluckPrefab2;
    public GameObject garnonoFingerPluckPrefab3;
    public GameObject guitarPickPrefab;

    UnityEngine.Object garnonoGuitar2Instance;
    UnityEngine.Object garnonoGuitar3Instance;
    UnityEngine.Object garnonoFingerPluck1Instance;
    UnityEngine.Object garnonoFingerPluck2Instance;
    UnityEngine.Object garnonoFingerPluck3Instance;

    System.Collections.IEnumerator CoStartPart1b(int when)
    {
        yield return new WaitForSeconds(when);
        garnonoGuitarPrefab1a.SetActive(false);
    }

    System.Collections.IEnumerator CoStartFirstFingerPluck(int when)
    {
        yield return new WaitForSeconds(when);
        garnonoGuitarPrefab1b.SetActive(false);
        // The clone is kept in a field so the second-solo stage, 42 seconds later, can find and
        // destroy it.
        garnonoFingerPluck1Instance = UnityEngine.Object.Instantiate(garnonoFingerPluckPrefab1);
    }

    System.Collections.IEnumerator CoStartSecondSolo(int when)
    {
        yield return new WaitForSeconds(when);
        // The null check lets this stage run even if the earlier stage never created its object.
        // Clearing the field afterwards marks the object as gone.
        if (garnonoFingerPluck1Instance != null)
        {
            UnityEngine.Object.Destroy(garnonoFingerPluck1Instance);
            garnonoFingerPluck1Instance = null;
        }
        garnonoGuitar2Instance = UnityEngine.Object.Instantiate(garnonoGuitarPrefab2);
    }

    System.Collections.IEnumerator CoStartSecondFingerPluck(int when)
    {
        yield return new WaitForSeconds(when);
        if (garnonoGuitar2Instance != null)
        {
            UnityEngine.Object.Destroy(garnonoGuitar2Instance);
            garnonoGuitar2Instance = null;
        }
        garnonoFingerPluck2Instance = UnityEngine.Object.Instantiate(garnonoFingerPluckPrefab2);
    }

    System.Collections.IEnumerator CoStartThirdSolo(int when)
    {
        yield return new WaitForSeconds(when);
        if (garnonoFingerPluck2Instance != null)
        {
            UnityEngine.Object.Destroy(garnonoFingerPluck2Instance);
            garnonoFingerPluck2Instance = null;
        }
        garnonoGuitar3Instance = UnityEngine.Object.Instantiate(garnonoGuitarPrefab3);
    }

    System.Collections.IEnumerator CoCreateSinglePick(int when)
    {
        yield return new WaitForSeconds(when);
        // The pick is created one second before the third finger pluck and is kept nowhere, so no
        // later stage removes it.
        UnityEngine.Object.Instantiate(guitarPickPrefab);
    }

    System.Collections.IEnumerator CoStartThirdFingerPluck(int when)
    {
        yield return new WaitForSeconds(when);
        if (garnonoGuitar3Instance != null)
        {
            UnityEngine.Object.Destroy(garnonoGuitar3Instance);
            garnonoGuitar3Instance = null;
        }
        garnonoFingerPluck3Instance = UnityEngine.Object.Instantiate(garnonoFingerPluckPrefab3);
    }

    void Start()
    {
    }

    void Update()
    {
    }

    System.Collections.IEnumerator CoStartSong()
    {
        // Because of this one-second wait the song starts one second after the click, so a stage
        // time of 106 falls 105 seconds into the clip.
        yield return new WaitForSeconds(1);
        // An AudioSource must sit on the same GameObject as this script.
        AudioSource aus = GetComponent<AudioSource>();
        aus.PlayOneShot(audioClip);
    }

    void OnGUI()
    {
        // Each click starts the song and the stage schedule again. PlayOneShot layers a new copy
        // of the clip instead of restarting it.
        if (GUILayout.Button("Start"))
        {
            garnonoGuitarPrefab1a.SetActive(true);
            StartCoroutine(CoStartSong());
            StartCoroutine(CoStartFirstFingerPluck(START_FIRST_FINGER_PLUCK_TIME));
            StartCoroutine(CoStartSecondSolo(START_SECOND_SOLO_TIME));
            StartCoroutine(CoStartSecondFingerPluck(START_SECOND_FINGER_PLUCK_TIME));
            StartCoroutine(CoStartThirdSolo(START_THIRD_SOLO_TIME));
            StartCoroutine(CoCreateSinglePick(CREATE_SINGLE_PICK_TIME));
            StartCoroutine(CoStartThirdFingerPluck(START_THIRD_FINGER_PLUCK_TIME));
        }
    }

}
