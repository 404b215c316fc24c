/*
 * OnPointerDown forwards the press to YD.instance.OnClickYD and does nothing else.
 */
using UnityEngine;

public class OnMouse : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointerDown()
    {
        YD.instance.OnClickYD();
    }
}
