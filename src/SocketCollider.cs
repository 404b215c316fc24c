/*
 * Ends the level when this object's collider is touched. The collider is enabled by the same 3 to
 * 4 unit distance check against the Line-tagged object. Touching Line is a win: it saves the
 * level, high score and progress, stops movement, lifts this object every frame, and shows the win
 * UI and an ad two seconds later. Touching any other tag except Player, ZY and Single is a fail:
 * it freezes time, saves the fail count and slider progress, and keeps movement off until FHInit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SocketCollider : MonoBehaviour
{
    public static SocketCollider instance;
    private bool isWin;
    private bool isFail;
    private Move xwMove;
    private GameObject xw;
    private GameObject xingxing;
    private GameObject line;
    private MeshCollider coll;
    private float time = 0;

    void Awake()
    {
        // Set in Awake so other scripts can read instance from their Start.
        instance = this;
    }
    void Start()
    {
        line = GameObject.FindWithTag("Line");
        xingxing = line.transform.Find("xingxing").gameObject;
        coll = GetComponent<MeshCollider>();
        // Needs a xuanwo child under the grandparent with a Move component, which a win or a fail
        // disables.
        xw = transform.parent.parent.Find("xuanwo").gameObject;
        xwMove = xw.GetComponent<Move>();
    }

    void Update()
    {
        if (isWin)
        {
            Move();
        }
        time += Time.deltaTime;
        if (time >= 0.1f)
        {
            if (transform.parent.parent.position.y - line.transform.position.y > 3)
            {
                if (transform.parent.parent.position.y - line.transform.position.y < 4)
                {
                    coll.enabled = true;
                }
            }
            time = 0;
        }
    }

    private void OnTriggerEnter(Collider collision)
    {
        if (string.Equals(collision.tag, "Line"))
        {
            PlayerPrefs.SetInt("SKILL", 0);
            UIManager2.instance.UpdataLevel();
            // At level 71 the saved level stays 71, which LevelManager treats as random play;
            // otherwise it points to the next build index.
            if (PlayerPrefs.GetInt("LASTLEVEL") == 71)
            {
                PlayerPrefs.SetInt("LASTLEVEL", 71);
            }
            else
            {
                PlayerPrefs.SetInt("LASTLEVEL", SceneManager.GetActiveScene().buildIndex + 1);
            }
            if (Sta.score > PlayerPrefs.GetInt("HIGHSCORE"))
            {
                // The float score is rounded before saving, so 12.6 beats a high score of 12 and
                // stores 13.
                PlayerPrefs.SetInt("HIGHSCORE", Mathf.RoundToInt(Sta.score));
            }
            UIManager2.instance.UpdataHighScore();
            PlayerPrefs.SetFloat("PROGRESS", 0);
            xwMove.enabled = false;
            UIManager.instance.drop.enabled = false;
            isWin = true;
            xingxing.SetActive(true);
            AudioManager.instance.PlayWin();
            xw.SetActive(false);
            // Invok is called by name two seconds later, so renaming the method silently breaks
            // this call.
            Invoke("Invok", 2f);
        }
        else if (!string.Equals(collision.tag, "Player") && !string.Equals(collision.tag, "ZY") && !object.Equals(collision.tag, "Single"))
        {
            // isFail stops repeated contacts from handling the fail again until FHInit clears it.
            if (!isFail)
            {
                Debug.Log("游戏失败");
                // The coroutine moves to z -5 at once, but its one-second wait uses scaled time,
                // so with timeScale set to 0 next it stays there until time resumes.
                StartCoroutine(Socke());
                Time.timeScale = 0;
                // SKILL counts fails since the last win, which resets it to 0.
                PlayerPrefs.SetInt("SKILL", PlayerPrefs.GetInt("SKILL") + 1);
                isFail = true;
                PlayerPrefs.SetFloat("PROGRESS", UIManager2.instance.slider.slider.value);
                UIManager2.instance.FH();
                FailInit();
            }
        }
    }
    IEnumerator Socke()
    {
        gameObject.transform.localPosition = new Vector3(0, 0, -5);
        yield return new WaitForSeconds(1f);
        gameObject.transform.localPosition = Vector3.zero;
    }
    private void Move()
    {
        transform.position += Vector3.up * 0.1f;
    }
    void Invok()
    {
        UIManager2.instance.Win();
        ADManager.Instance.OpenAd("level_win");
    }
    private void FailInit()
    {
        UIManager.instance.drop.enabled = false;
        xwMove.enabled = false;
    }
    /// <summary>
    /// Clears the fail guard and turns back on the drop and Move components that FailInit turned
    /// off.
    /// </summary>
    public void FHInit()
    {
        isFail = false;
        UIManager.instance.drop.enabled = true;
        xwMove.enabled = true;
    }
}
