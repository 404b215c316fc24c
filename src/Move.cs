/*
 * Drives the player object. While the mouse is held, it follows the pointer at the offset captured
 * on press; otherwise it drifts upward at speed. Each frame the result is clamped to a horizontal
 * band and to a vertical band around ca. Staying inside a Skill trigger fills ima over two
 * seconds, and a full bar calls GetSkill. That starts a five-second power-up which enlarges the
 * sphere collider, turns off the HJ mesh collider and shows effect objects, guarded by the shared
 * Sta.isSkill flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Move : MonoBehaviour
{
    public Vector3 scaleSpeed = new Vector3(0.1f, 0.1f, 0);
    public Vector3 scaleSpeed2 = Vector3.one * 0.01f;
    public static Move instance;
    public GameObject ca;
    private Vector3 offset;
    public Vector2 boundary;
    private Vector3 movePos;
    private Rigidbody myRB;
    private float size;
    private float heithtSize;
    public float speed;
    private bool isTriger;
    private float speed2;
    private GameObject hj;
    private bool isR;
    private bool cons;
    public Image ima;
    public GameObject can;
    public GameObject num;
    private float startTime;
    void Start()
    {
        // Needs the path HJ/Sock1(Clone) under the parent at start; Skill later toggles its
        // MeshCollider.
        hj = transform.parent.Find("HJ/Sock1(Clone)").gameObject;//火箭
        instance = this;
        size = 5;
        // heithtSize is the view height that goes with a view width of size; on 1080x1920 it is 5
        // / 0.5625 ≈ 8.89.
        heithtSize = size / ((float)Screen.width / Screen.height);
        speed2 = 2;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            offset = transform.position - Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        if (Input.GetMouseButton(0))
        {
            movePos = Camera.main.ScreenToWorldPoint(Input.mousePosition) + offset;
        }
        else
        {
            movePos = transform.position + Vector3.up * speed * Time.deltaTime;
        }
        // Keeps x between -2.5 and 2.5 when size is 5.
        if (movePos.x < -size / 2)
        {
            movePos.x = -size / 2;
        }
        else if (movePos.x > size / 2)
        {
            movePos.x = size / 2;
        }
        // Keeps y no further than half the view height plus 0.3 above or below ca's y.
        if (ca.transform.position.y - movePos.y < -heithtSize / 2 - 0.3f)
        {
            movePos.y = ca.transform.position.y + heithtSize / 2 + 0.3f;
        }
        else if (ca.transform.position.y - movePos.y > heithtSize / 2 + 0.3f)
        {
            movePos.y = ca.transform.position.y - heithtSize / 2 - 0.3f;
        }
        transform.position = new Vector3(movePos.x, movePos.y, transform.position.z);
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.tag == "Skill")
        {
            can.SetActive(true);
            startTime = Time.time;
            // Only a completed bar is reset here; a partial one is overwritten by OnTriggerStay
            // from the new startTime anyway.
            if (ima.fillAmount == 1)
            {
                ima.fillAmount = 0;
            }
        }
    }
    private void OnTriggerStay(Collider collision)
    {
        if (collision.tag == "Skill")
        {
            // The bar reaches 1 after two seconds of continuous contact.
            ima.fillAmount = (Time.time - startTime) / 2;
            if (ima.fillAmount >= 1)
            {
                GetSkill();
                can.SetActive(false);
                // Hiding the pickup ends the stay callbacks, so GetSkill fires once per pickup.
                collision.gameObject.SetActive(false);
                num.SetActive(true);
            }
        }
    }
    private void OnTriggerExit(Collider collision)
    {
        if (collision.tag == "Skill")
        {
            can.SetActive(false);
        }
    }
    IEnumerator Skill()
    {
        Sta.isSkill = true;
        hj.GetComponent<MeshCollider>().enabled = false;
        transform.parent.Find("HJ/dp").gameObject.SetActive(true);
        gameObject.GetComponent<SphereCollider>().radius = 3.4f;
        gameObject.transform.Find("xifu").gameObject.SetActive(true);
        yield return new WaitForSeconds(5);
        Sta.isSkill = false;
        gameObject.GetComponent<SphereCollider>().radius = 1.5f;
        gameObject.transform.Find("xifu").gameObject.SetActive(false);
        hj.GetComponent<MeshCollider>().enabled = true;
        transform.parent.Find("HJ/dp").gameObject.SetActive(false);
    }
    public void GetSkill()
    {
        if (Sta.isSkill == false)
        {
            StartCoroutine(Skill());
        }
    }
}
