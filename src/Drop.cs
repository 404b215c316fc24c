/*
 * Moves the object steadily upward at 1.5 world units per second (0.01 * 150).
 */
using UnityEngine;

public class Drop : MonoBehaviour
{
    private int speed;
    private Vector3 dropMove = new Vector3(0, 0.01f, 0);
    void Start()
    {
        speed = 150;
    }


    void Update()
    {
        transform.position += dropMove * Time.deltaTime * speed;
    }
}
