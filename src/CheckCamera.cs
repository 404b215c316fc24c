/*
 * Waits until the object's viewport height is between minY and 1.05, then activates every object
 * in arrGo once; clearing isF stops later frames from checking again.
 */
using UnityEngine;

public class CheckCamera : MonoBehaviour
{
    public GameObject[] arrGo;
    public float minY;
    private bool isF = true;
    private float maxY = 1.05f;

    void Start()
    {

    }


    void Update()
    {
        if (isF)
        {
            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
            if (pos.y >= minY && pos.y <= maxY)
            {
                isF = false;
                for (int i = 0; i < arrGo.Length; i++)
                {
                    arrGo[i].SetActive(true);
                }
            }
        }
    }
}
