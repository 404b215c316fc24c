/*
 * Loads a promotion icon's picture from its URL in a coroutine and, once it has arrived, shows it
 * on the given Image. One instance lives on its own GameObject, created on first use and kept
 * across scene loads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 异步加载图片
/// </summary>
public class SyncImage : MonoBehaviour
{
    private static SyncImage _instance = null;

    public static SyncImage Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject("SyncImage");
                DontDestroyOnLoad(go);
                _instance = go.AddComponent<SyncImage>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 异步设置图片
    /// </summary>
    /// <param name="url">图片地址</param>
    /// <param name="image">显示图片的Image</param>
    public void SetAsyncImage(string url, Image image)
    {
        StartCoroutine(LoadImage(url, image));
    }

    IEnumerator LoadImage(string url, Image image)
    {
        WWW www = new WWW(url);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            Texture2D tex = www.texture;
            image.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        else
        {
            //加载失败，保留原图
            Debug.Log("图片加载失败：" + url + " " + www.error);
        }
    }
}
