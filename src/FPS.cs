/*
 * Measures the frame rate over half-second windows and draws it as large red text in the top-left
 * corner.
 */
using UnityEngine;

//查看游戏的实时帧率
public class FPS : MonoBehaviour {
    double lastInterval;
    int frames = 0;
    float fps;
    public float updateInterval = 0.5f;//刷新时间
    // Use this for initialization
	void Start () {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
	}

    void OnGUI()
    {
        //OnGui设置参数
        GUIStyle gs = new GUIStyle();
        gs.fontSize = 50;
        gs.normal.textColor = new Color(1, 0, 0);
        //显示参数：小数点两位的浮点格式
        GUILayout.Label(" " + fps.ToString("f2"), gs);
    }
	// Update is called once per frame
	void Update ()
    {
        frames++;
        float nowTime = Time.realtimeSinceStartup;
        if (nowTime > lastInterval+updateInterval)
        {
            // Example: 30 frames over 0.5 s of real time gives 60.00. realtimeSinceStartup ignores
            // Time.timeScale, and the label reads 0.00 until the first window closes.
            fps = (float)(frames / (nowTime - lastInterval));
            frames = 0;
            lastInterval = nowTime;
        }
	}
}
