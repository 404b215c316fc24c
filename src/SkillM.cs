/*
 * Turns chosen scene objects into skill objects, based on the saved SKILL count and the scene's
 * build index. Start picks one random group index, 0 or 1, and all three tiers share it. Each tier
 * that qualifies walks the children of that group in its own list, gives them the SkillMaterial
 * material, and swaps their Test component for a SkillTest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class SkillM : MonoBehaviour
{
    private int skillNum;
    private int index;


    public List<GameObject> arr = new List<GameObject>();//1
    public List<GameObject> arr2 = new List<GameObject>();//2
    private List<GameObject> arrChild2 = new List<GameObject>();
    public List<GameObject> arr3 = new List<GameObject>();//3
    private List<GameObject> arrChild3 = new List<GameObject>();
    // Start is called before the first frame update
    void Start()
    {
        skillNum = PlayerPrefs.GetInt("SKILL");
        // Random.Range with ints excludes the maximum, so index is 0 or 1, and arr, arr2 and arr3
        // each need at least two entries for any tier that runs.
        index = Random.Range(0, 2);
        if (skillNum >= 3)
        {
            Skill();
        }
        // The tiers stack: SKILL 9 in build index 31 or later runs all three.
        if (SceneManager.GetActiveScene().buildIndex >= 16 && skillNum >= 6)
        {
            Skill2();
        }
        if (SceneManager.GetActiveScene().buildIndex >= 31 && skillNum >= 9)
        {
            Skill3();
        }

    }

    // Update is called once per frame
    void Update()
    {
    }

    void Skill()
    {

        foreach (Transform child in arr[index].transform)
        {

            GameObject g = child.gameObject;
            g.GetComponent<MeshRenderer>().material = Resources.Load<Material>("SkillMaterial");
            // Destroy takes effect at the end of the frame, so Test and the new SkillTest sit on
            // the object together until then.
            Destroy(g.GetComponent<Test>());
            g.AddComponent<SkillTest>();
        }



    }

    void Skill2()
    {
        foreach (Transform child in arr2[index].transform)
        {
            GameObject g = child.gameObject;
            g.GetComponent<MeshRenderer>().material = Resources.Load<Material>("SkillMaterial");
            Destroy(g.GetComponent<Test>());
            g.AddComponent<SkillTest>();
        }

    }
    void Skill3()
    {

        foreach (Transform child in arr3[index].transform)
        {
            GameObject g = child.gameObject;
            g.GetComponent<MeshRenderer>().material = Resources.Load<Material>("SkillMaterial");
            Destroy(g.GetComponent<Test>());
            g.AddComponent<SkillTest>();

        }

    }
}
