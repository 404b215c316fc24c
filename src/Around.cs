/*
 * Spins the object about its forward axis by speed degrees each physics step, with reverse's sign
 * setting the direction.
 */
using UnityEngine;

public class Around : MonoBehaviour
{
    [SerializeField]
    private float speed = 1;
    public int reverse = 1;
    void Start()
    {

    }

    void Update()
    {


    }

    void FixedUpdate()
    {
        transform.Rotate(reverse * transform.forward, speed);
    }
}
