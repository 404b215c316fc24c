/*
 * Adds 0.01 per frame, starting from 3, to _NewTime on the trail0058 material, so the rate follows
 * the frame rate.
 */
using UnityEngine;

public class VertAnim : MonoBehaviour
{
    private Material m;
    private float num = 3f;

    void Start()
    {
        m = Resources.Load<Material>("trail0058");
    }

    void Update()
    {
        num += 0.01f;
        m.SetFloat("_NewTime", num);
    }
}
