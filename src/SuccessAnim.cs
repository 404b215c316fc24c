using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SuccessAnim : MonoBehaviour
{
    public GameObject titlePanel;
    public GameObject highPanel;
    public GameObject scorePanel;
    public GameObject backPanel;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(EnablePanel());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator EnablePanel()
    {
        titlePanel.SetActive(true);
        yield return new WaitForSeconds(2);
        highPanel.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        scorePanel.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        backPanel.SetActive(true);
    }
}
