/*
 * Every 0.1 seconds, checks how far the grandparent sits above the Line-tagged object and enables
 * this MeshCollider once the gap is strictly between 3 and 4 units; nothing here disables it
 * again. Pressing Space logs the current gap, and contact with Player only logs a message.
 */
using UnityEngine;

public class SkillCollider : MonoBehaviour
{
    private GameObject line;
    private MeshCollider coll;
    private float time = 0;
    void Start()
    {
        // A Line-tagged object must exist at start, or the distance checks below throw.
        line = GameObject.FindWithTag("Line");
        coll = GetComponent<MeshCollider>();
    }

    void Update()
    {
        Debug.Log("........................");
        time += Time.deltaTime;
        if (time >= 0.1f)
        {
            if (transform.parent.parent.position.y - line.transform.position.y > 3)
            {
                if (transform.parent.parent.position.y - line.transform.position.y < 4)
                {
                    Debug.Log("22222222222222222222222222");
                    coll.enabled = true;
                }
            }
            time = 0;
        }
        if (Input.GetKeyDown(KeyCode.Space))
        {
            Debug.Log("距離：：" + (transform.parent.parent.position.y - line.transform.position.y));
        }
    }
    private void OnTriggerStay(Collider collison)
    {
        if (string.Equals(collison.tag, "Player"))
        {
            Debug.Log("触发技能");
        }
    }
}
