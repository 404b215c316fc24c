/*
 * Orbits the object about point in the XY plane at its own depth, turning speed degrees each
 * frame.
 */
using UnityEngine;

public class Revolution : MonoBehaviour
{
    [SerializeField]
    private Vector2 point;
    [SerializeField]
    private float speed = 1;

    void Start()
    {

    }


    void Update()
    {
        transform.RotateAround(new Vector3(point.x,point.y,transform.position.z), Vector3.forward, speed);
    }
}
