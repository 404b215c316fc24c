/*
 * Sways the object about its starting position along a sine wave of the given radius. FX picks the
 * path: 1 is diagonal up-right, 2 is diagonal up-left, 3 is vertical and 4 is horizontal, and any
 * other value leaves it still.
 */
using UnityEngine;

public class FD : MonoBehaviour
{
    public float radian;
    private Vector3 oldPos;
    public float perRadian = 0.03f;
    public float radius = 0.1f;
    public int FX = 1;


    void Start()
    {
        oldPos = transform.position;
    }

    void Update()
    {
        if (FX == 1)
        {
            // The phase grows per frame, not per second, so at 0.03 one full cycle takes about 209
            // frames (2π / 0.03).
            radian += perRadian;
            float detX = Mathf.Sin(radian) * radius;
            transform.position = oldPos + new Vector3(detX, detX, 0);
        }
        else if (FX == 2)
        {
            radian += perRadian;
            float detX = Mathf.Sin(radian) * radius;
            transform.position = oldPos + new Vector3(-detX, detX, 0);
        }
        else if (FX == 3)
        {
            radian += perRadian;
            float detX = Mathf.Sin(radian) * radius;
            transform.position = oldPos + new Vector3(0, detX, 0);
        }
        else if (FX == 4)
        {
            radian += perRadian;
            float detX = Mathf.Sin(radian) * radius;
            transform.position = oldPos + new Vector3(detX, 0, 0);
        }
    }
}
