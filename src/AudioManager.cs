/*
 * Plays short sound effects and lowers a second source during the win sound. Other code requests
 * the xishou effect by setting Sta.isAudio. Update checks that flag at most every 0.1 s, so
 * several requests in one window produce one play.
 */
using UnityEngine;
using System.Collections;

public class AudioManager : MonoBehaviour {

    public static AudioManager instance;
    public AudioSource audio;
    public AudioSource audio2;

    public AudioClip button;

    public AudioClip xishou;
    public AudioClip xishouskill;

    public AudioClip win;

	// Use this for initialization
	void Start () {
        // Assigned in Start, not Awake, so scripts reading instance before this Start runs get
        // null.
        instance = this;
        DontDestroyOnLoad(gameObject);
        if (Sta.isAudio)
            StartCoroutine(XC());
	}
    private float time;
    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time > 0.1f)
        {
            if (Sta.isAudio)
            {
                StartCoroutine(XC());
                Sta.isAudio = false;
            }
            time = 0;
        }
    }

    public void PlayButton()
    {
        // All effects share audio, so starting one cuts off any clip still playing on it.
        audio.clip = button;
        audio.Play();
    }

    public void PlayXS()
    {
        audio.clip = xishou;
        audio.Play();
    }
    public void PlayXSSkill()
    {
        audio.clip = xishouskill;
        audio.Play();
    }

    IEnumerator XC()
    {
        PlayXS();
        yield return new WaitForSeconds(0.2f);
    }

    public void PlayWin()
    {
        StartCoroutine(YL());
        audio.clip = win;
        audio.Play();
    }
    IEnumerator YL()
    {
        // Keeps audio2 at 0.1 for three seconds while the win clip starts on audio, then restores
        // full volume.
        audio2.volume = 0.1f;
        yield return new WaitForSeconds(3);
        audio2.volume = 1;
    }
}
