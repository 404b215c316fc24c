/*
 * Declares a Rigidbody field and empty Start and Update methods.
 */
using UnityEngine;

public class SyncTest : MonoBehaviour
{
    private Rigidbody rb;

    void Start()
    {
    }

    void Update()
    {
    }
}
