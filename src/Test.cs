/*
 * Pulls a pickup into the Player. On contact it moves under the Node-tagged object, then each
 * frame heads toward the player at 4 units per second while shrinking by 0.05 per axis. It
 * vanishes and adds a point once its x scale reaches 0.2. Leaving the player's trigger either
 * collects it anyway or restores its scale and nudges it near the player. It also sets the shared
 * Sta.isXS and Sta.isAudio flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Test : MonoBehaviour
{
    private bool isTriger;
    private GameObject targer;
    private Vector3 scaleSpeed = new Vector3(0.05f, 0.05f, 0);
    private float speed;
    private int audioNum;
    private Transform Node;
    // Start is called before the first frame update
    void Start()
    {
        speed = 4;
        Node = GameObject.FindWithTag("Node").transform;
        // These change global physics settings for the whole scene, not just this object.
        Physics.autoSyncTransforms = false;
        Physics.reuseCollisionCallbacks = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (isTriger)
        {
            // From scale 1, this takes about 16 frames (1 - 16 * 0.05 = 0.2); the move and shrink
            // below still run in that last frame.
            if (transform.localScale.x <= 0.2)
            {
                gameObject.SetActive(false);
                Sta.score++;
            }
            transform.position += (targer.transform.position - transform.position).normalized * speed * Time.deltaTime;
            transform.localScale = transform.localScale - scaleSpeed;
        }
    }
    private void OnTriggerEnter(Collider collision)
    {
        if (string.Equals(collision.tag, "Player"))
        {
            transform.SetParent(Node);
            targer = collision.gameObject;
            isTriger = true;
            Sta.isXS = true;
            Sta.isAudio = true;
        }
    }
    private void OnTriggerExit(Collider collision)
    {
        if (string.Equals(collision.tag, "Player"))
        {
            Sta.isXS = false;
            // Range -1 to 1 below 0.2 covers 1.2 of a 2.0 span, so the pickup is collected on exit
            // 60% of the time.
            if (Random.Range(-1.0f, 1.0f) < 0.2f)
            {
                gameObject.SetActive(false);
                Sta.score++;
                return;
            }
            isTriger = false;
            transform.localScale = Vector3.one;
            // Adding back the z difference keeps its own depth, so only x and y are randomised
            // within ±0.5.
            transform.position = targer.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), transform.position.z - targer.transform.position.z);

            StartCoroutine(Move());
        }
    }
    IEnumerator Move()
    {
        // Makes four steps (num 0 to 3), each 0.1 units toward a fresh random point near the
        // player, 0.02 seconds apart.
        int num = 0;
        while (true)
        {
            if (num > 3)
            {
                break;
            }
            else
            {
                transform.position += (targer.transform.position + new Vector3(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), transform.position.z - targer.transform.position.z) - transform.position).normalized * 0.1f;
                num++;
                yield return new WaitForSeconds(0.02f);
            }
        }
    }
}
