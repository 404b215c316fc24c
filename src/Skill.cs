/*
 * When an object named ball_blue enters its trigger, it hides itself, sets Sta.isSkill, sets the
 * ball's sphere collider radius to 1.5, and attaches a new ring sprite loaded from Resources as a
 * child placed at the ball's position.
 */
using UnityEngine;

public class Skill : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider collison)
    {
        Debug.Log("-------------");
        if (collison.gameObject.name == "ball_blue")
        {
            Sta.isSkill = true;
            gameObject.SetActive(false);
            GameObject obj = collison.gameObject;
            obj.GetComponent<SphereCollider>().radius = 1.5f;
            GameObject circle = new GameObject("Circle");
            circle.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("ring_level_1");  //添加图片
            circle.transform.localScale = new Vector3(0.7749583f, 0.7749583f, 0.7749583f);
            circle.transform.position = obj.transform.position;
            // SetParent keeps the world position by default, so the ring stays on the ball as the
            // ball moves.
            circle.transform.SetParent(obj.transform); //使图片成为小球的子物体
        }
    }
}
