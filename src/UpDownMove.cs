/*
 * Each frame, calls Move only while the object's viewport position lies within 0 to 1 on both
 * axes.
 */
using UnityEngine;

public class UpDownMove : MonoBehaviour
{
    private Vector3 tempVector3;


    void Start()
    {

    }

    void Update()
    {

        tempVector3 = Camera.main.WorldToViewportPoint(transform.position);
        if (tempVector3.x < 0 || tempVector3.x > 1 || tempVector3.y < 0 || tempVector3.y > 1)
        {

        }
        else
        {
            Move();
        }
    }
    private void Move(){

    }
}
