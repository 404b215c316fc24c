/*
 * Sets the orthographic camera size once at start so that the world width designed for initWidth
 * by initHeight is kept on the real screen aspect.
 */
using UnityEngine;

public class CameraSize : MonoBehaviour
{
    public float initOrthoSize;
    public float initWidth;
    public float initHeight;
    private float factOrthoSize;
    private float factWidth;
    private float factHeight;

    void Start()
    {
        factWidth = Screen.width;
        factHeight = Screen.height;
        float factInitRatio = factWidth / factHeight;
        // For example, size 5 designed at 0.5625 (9:16) on a 0.45 screen gives 5 * 0.5625 / 0.45 =
        // 6.25.
        factOrthoSize = initOrthoSize * (initWidth / initHeight) / factInitRatio;
        GetComponent<Camera>().orthographicSize = factOrthoSize;
    }

    void Update()
    {

    }
}
