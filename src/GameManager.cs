/*
 * Empty component: its Unity hooks and Init contain no behaviour.
 */
using UnityEngine;
public class GameManager : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    void Init() { }
}
