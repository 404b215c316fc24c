/*
 * Shows the title, high score, score and restart objects one after another, 0.3 seconds apart, as
 * soon as the component starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FailAnim : MonoBehaviour
{
    public GameObject title;
    public GameObject highScore;
    public GameObject score;
    public GameObject restart;

    void Start()
    {
        Debug.Log("SSSS");
        StartCoroutine(Anim());

    }

    void Update()
    {

    }

    IEnumerator Anim()
    {
        // Realtime waits keep this sequence running even while Time.timeScale is 0.
        yield return new WaitForSecondsRealtime(0.3f);
        title.SetActive(true);
        yield return new WaitForSecondsRealtime(0.3f);
        highScore.SetActive(true);
        yield return new WaitForSecondsRealtime(0.3f);
        score.SetActive(true);
        yield return new WaitForSecondsRealtime(0.3f);
        restart.SetActive(true);
    }
}
