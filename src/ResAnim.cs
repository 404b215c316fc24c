using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ResAnim : MonoBehaviour
{
    public GameObject res;
    public GameObject te;
    public GameObject skip;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Anim());
    }

    // Update is called once per frame
    void Update()
    {

    }
    IEnumerator Anim()
    {
        yield return new WaitForSecondsRealtime(0.5f);
        te.SetActive(true);
        res.SetActive(true);
        yield return new WaitForSecondsRealtime(0.5f);
        skip.SetActive(true);
    }
}
