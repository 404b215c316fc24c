/*
 * Each frame, finds colliders on the "Player" layer within radius of this object and enables the
 * MeshCollider on each one's GameObject.
 */
using UnityEngine;

public class GG : MonoBehaviour {

    public float radius = 1.0f;
	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        Collider[] cols = Physics.OverlapSphere(transform.position, radius, 1 << LayerMask.NameToLayer("Player"));//拿到一个球形范围的投射,用LayerMask.NameToLayer获取层级，再用位移运算提高效率
        if (cols.Length > 0)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                Debug.Log("检测到物体" + cols[i].name);
                // Runs every frame for every hit, so the log line repeats while an object stays
                // inside radius.
                cols[i].gameObject.GetComponent<MeshCollider>().enabled = true;//该Component下的碰撞器
            }

        }
	}
}
