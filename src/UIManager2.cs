/*
 * Runs the in-level result screens: live score, revive offer, win and fail panels, and restart or
 * next-level navigation. Start registers the instance, reports the level start, and caches the
 * arrow object that a revive turns back on. Reviving goes from FH, which shows ResPanel, to
 * OnClickFH, which opens the level_fail_mfzs video. The events registered in OnEnable show the
 * revive button when that ad is ready, resume play on video success, and reload the scene on
 * failure. Declining through OnClickBack leads to Fail and its panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager2 : MonoBehaviour
{
    [System.NonSerialized]
    public static UIManager2 instance;

    //游戏得分
    public Text score;

    //复活界面
    public GameObject ResPanel;
    //成功界面
    public GameObject SuccessPanel;
    //失败界面
    public GameObject FailPanel;

    private GameObject canvas;

    public Text highScore;
    public Text successScore;

    public Text level;

    public Text FailHighScore;
    public Text FailScore;
    public UpdataSlider slider;

    private GameObject arrow;
    public Text tag;

    public GameObject ReFH;

    public GameObject exit;
    private void OnEnable()
    {
        EventManager.GetInstance.AddEventListener("level_fail_mfzs_ready_success", Success);
        EventManager.GetInstance.AddEventListener("level_fail_mfzs_ready_fail", Fail);
        EventManager.GetInstance.AddEventListener("level_fail_mfzs_video_success", Success2);
        EventManager.GetInstance.AddEventListener("level_fail_mfzs_video_fail", Fail2);
        ADManager.Instance.IsAdReady("level_fail_mfzs");
    }
    private void OnDisable()
    {
        EventManager.GetInstance.RemoveEventListener("level_fail_mfzs_ready_success", Success);
        EventManager.GetInstance.RemoveEventListener("level_fail_mfzs_ready_fail", Fail);
        EventManager.GetInstance.RemoveEventListener("level_fail_mfzs_video_success", Success2);
        EventManager.GetInstance.RemoveEventListener("level_fail_mfzs_video_fail", Fail2);
    }
    void Success(object obj)
    {
        ReFH.SetActive(true);
    }
    /// <summary>
    /// This one-argument Fail is the event callback; the parameterless Fail below opens the fail
    /// panel.
    /// </summary>
    void Fail(object obj)
    {
        ReFH.SetActive(false);
    }
    void Success2(object obj)
    {
        // Revives in place: FHInit and GetSkill run, play resumes at timeScale 1, and the progress
        // arrow is shown again.
        SocketCollider.instance.FHInit();
        ResPanel.SetActive(false);
        Time.timeScale = 1f;
        Move.instance.GetSkill();
        arrow.SetActive(true);
    }
    void Fail2(object obj)
    {
        // timeScale is global and survives the load, so resetting it after LoadScene still
        // unpauses the reloaded scene.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        Time.timeScale = 1f;
    }

    void Start()
    {
        ADManager.Instance.StartLevel(PlayerPrefs.GetInt("LASTLEVEL").ToString());
        instance = this;
        canvas = GameObject.Find("Canvas");
        arrow = GameObject.FindWithTag("MainCamera").transform.Find("xuanwo/number_jd_0").gameObject;
    }

    // Update is called once per frame
    void Update()
    {

        // Rounds Sta.score every frame; the result screens copy this text as the final score.
        score.text = Mathf.RoundToInt(Sta.score).ToString();
    }
    //更新最高分
    public void UpdataHighScore()
    {
        highScore.text = PlayerPrefs.GetInt("HIGHSCORE").ToString();
        successScore.text = score.text;
        // Reports the level as LASTLEVEL minus one, along with the displayed score text.
        ADManager.Instance.FinishLevel((PlayerPrefs.GetInt("LASTLEVEL") - 1).ToString(), score.text);
    }
    //更新难度
    public void UpdataLevel()
    {
        // As in the menu, LASTLEVEL 71 replaces the level number with a question mark.
        if (PlayerPrefs.GetInt("LASTLEVEL") == 71)
        {
            level.text = "难度？完成";
        }
        else
        {
            level.text = "难度" + SceneManager.GetActiveScene().buildIndex.ToString() + "完成";
        }
    }
    //更新最高分
    public void UpdataFialHighScore()
    {
        FailHighScore.text = PlayerPrefs.GetInt("HIGHSCORE").ToString();
        FailScore.text = score.text;
    }
    //显示胜利界面
    public void Win()
    {
        SuccessPanel.SetActive(true);
    }
    //显示失败界面
    public void Fail()
    {
        FailPanel.SetActive(true);
        UpdataFialHighScore();
        ADManager.Instance.OpenAd("level_fail");
    }

    public void FH()
    {
        // Reports the failure for LASTLEVEL with the current score before showing the revive
        // panel.
        ADManager.Instance.FailLevel(PlayerPrefs.GetInt("LASTLEVEL").ToString(), score.text);
        ResPanel.SetActive(true);
        UpdataTag();
    }

    public void OnClickBack()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        Debug.Log("anniu");
        ResPanel.SetActive(false);
        // Declining the revive goes straight to the fail panel, which fills its scores and opens
        // the level_fail ad.
        Fail();
    }

    public void OnClickFH()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        // Only opens the video; the revive itself happens in Success2 when the success event
        // arrives.
        ADManager.Instance.OpenAd("level_fail_mfzs");
    }

    public void OnClickRes()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();

        // Restarts by reloading the active scene; timeScale is reset because it is global and
        // would carry any pause into the reload.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);

        Time.timeScale = 1;
    }

    public void OnClickB()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();

        // At LASTLEVEL 71 a random level loads; Random.Range with ints excludes 71, giving build
        // indices 1 to 70. Otherwise LASTLEVEL is used directly as the build index.
        if (PlayerPrefs.GetInt("LASTLEVEL") == 71)
        {
            SceneManager.LoadScene(UnityEngine.Random.Range(1, 71));
        }
        else
        {
            SceneManager.LoadScene(PlayerPrefs.GetInt("LASTLEVEL"));
        }

        System.GC.Collect();
    }

    public void UpdataTag()
    {
        // Shows the distance left from PROGRESS: 0.46 rounds to 46, so the text says 54% remains.
        tag.text = "还差<color=#FFC336>" + (100 - Mathf.RoundToInt(PlayerPrefs.GetFloat("PROGRESS") * 100)) + "% </color>就能到达终点啦！\n再试试吧...";
    }

    public void OnClickExit_Yes()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        AndroidManager.ApplicationExit();
    }
    public void OnClickExit_No()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        exit.SetActive(false);
    }


}
