/*
 * Each frame the right arrow is held, shifts the object speed units along its own right axis.
 */
using UnityEngine;

public class TTTT : MonoBehaviour
{
    public float speed = 0.5f;

    void Start()
    {
    }

    void Update()
    {
        if (Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(transform.right * speed, Space.World);
        }
    }
}
