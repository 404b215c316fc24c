/*
 * Sets the screen to 1366×768 fullscreen in Awake, before the scene's Start methods run.
 */
using UnityEngine;

public class Resolution : MonoBehaviour {

    void Awake()
    {
        Screen.SetResolution(1366, 768, true);
    }
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
        
	}
}
