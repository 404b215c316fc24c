/*
 * Each frame, sets the slider from the HuoJian-tagged object's climb between its starting height
 * and the Line-tagged object.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdataSlider : MonoBehaviour
{
    public Slider slider;
    private GameObject line;
    private GameObject hj;
    private Vector3 temp;

    void Start()
    {
        line = GameObject.FindWithTag("Line");
        hj = GameObject.FindWithTag("HuoJian");
        temp = hj.transform.position;
    }

    void Update()
    {
        // With start y 0, line y 10 and object y 4, the value is (4 + 1 - 0) / 10 = 0.5; the
        // Slider clamps it to its range.
        slider.value = (hj.transform.position.y + 1f - temp.y) / (line.transform.position.y - temp.y);
    }
}
