/*
 * Hides this pickup's parent when a Player-tagged collider enters its trigger, calls
 * Move.instance.GetSkill and shows an arrow object under the main camera.
 */
using UnityEngine;

public class SkillTest : MonoBehaviour
{
    GameObject arrow;
    void Start()
    {
        // Looked up once; a missing camera tag or child path throws here.
        arrow = GameObject.FindWithTag("MainCamera").transform.Find("xuanwo/number_jd_0").gameObject;
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (collision.tag.Equals("Player"))
        {
            transform.parent.gameObject.SetActive(false);
            //线仍可发射
            Move.instance.GetSkill();
            //箭头可用
            arrow.SetActive(true);
        }
    }

    System.Collections.IEnumerator DJS()
    {
        yield return new WaitForSeconds(5);
        arrow.SetActive(false);
    }
}
