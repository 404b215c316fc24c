/*
 * Pauses the game for each guide panel and resumes it when that panel's button is pressed.
 * UIManager.StartGame calls Guide, and its Invoke later calls Guide2. OnClickYD2 or OnClickYD3
 * re-enable Move after 0.1 s and schedule Guide3 seven seconds later. Guide3 freezes Move and sets
 * its object to local (0, -1) until OnClickYD4 releases it.
 */
using UnityEngine;

public class YD : MonoBehaviour
{
    public static YD instance;

    public GameObject guide1;
    public GameObject guide3;
    public GameObject guide4;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Guide()
    {
        Time.timeScale = 0;
        guide1.SetActive(true);
    }

    public void Guide2()
    {
        Time.timeScale = 0;
        guide3.SetActive(true);
    }

    public void Guide3()
    {
        Time.timeScale = 0;
        guide4.SetActive(true);
        UIManager.instance.move.enabled = false;
        GameObject xuanwo = UIManager.instance.move.gameObject;
        xuanwo.transform.localPosition = new Vector3(0, -1, xuanwo.transform.localPosition.z);
    }

    public void OnClickYD()
    {
        Time.timeScale = 1;
        guide1.SetActive(false);
    }

    public void OnClickYD2()
    {
        Time.timeScale = 1;
        guide3.SetActive(false);
        Invoke("Delay", 0.1f);
        // Invoke counts scaled time, so these delays only elapse while the game runs unpaused.
        Invoke("Guide3", 7f);
    }
    public void OnClickYD3()
    {
        Time.timeScale = 1;
        guide3.SetActive(false);
        Invoke("Delay", 0.1f);
        Invoke("Guide3", 7f);
    }

    public void OnClickYD4()
    {
        Time.timeScale = 1;
        guide4.SetActive(false);
        UIManager.instance.move.enabled = true;
    }
    void Delay()
    {
        UIManager.instance.move.enabled = true;
    }

}
