/*
 * Enab takes no arguments and hides its own GameObject by deactivating it.
 */
using UnityEngine;

public class AnimEvents : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    public void Enab()
    {
        gameObject.SetActive(false);
    }
}
