/*
 * Drives the main menu of the game scene and the first-play guide buttons, keeping every setting
 * in PlayerPrefs. Start caches the camera's HJ child, Drop and Move, writes default prefs on first
 * launch, and calls Init. Init syncs the toggles and texts, then InitSkin and UpdataSkin build the
 * skin page and the shown model. Rewarded-ad results arrive as EventManager events registered in
 * OnEnable: readiness sets isReadySkin for ShowTB, and a finished video unlocks the key saved by
 * OnClickWatchAD. StartGame hides the menu, enables Drop and Move and, once per install, hands
 * control to YD's guide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so scripts such as YD can reach the menu's Move reference; the last UIManager
    /// to wake overwrites it.
    /// </summary>
    public static UIManager instance;
    //内容按钮
    public RectTransform content;
    //按钮距离
    private Vector2 positionEnd;

    //设置界面按钮
    public GameObject skinBt_On;
    public GameObject skinBt_Off;
    public GameObject audioBt_On;
    public GameObject audioBt_Off;
    public GameObject shockBt_On;
    public GameObject shockBt_Off;

    public Text level;

    public Text highScore;
    public Slider progress;
    public Text progressText;
    //主界面
    public GameObject canvas;

    //游戏界面
    private GameObject canvas_js;

    //掉落脚本
    [System.NonSerialized]
    public Drop drop;

    //运动脚本
    public Move move;
    //皮肤界面
    public GameObject[] skinArr;
    public GameObject[] quanArr;

    /// <summary>
    /// The camera's HJ child; UpdataSkin swaps the skin model under it.
    /// </summary>
    private Transform hjTransform;

    /// <summary>
    /// Set by the skin_ready events; ShowTB reads it 0.1 s after InitSkin to decide whether locked
    /// skins keep their badge.
    /// </summary>
    bool isReadySkin;

    /// <summary>
    /// The same HJ object as hjTransform, kept as a GameObject so Init and StartGame can set its
    /// local height.
    /// </summary>
    private GameObject HJ;

    private void OnEnable()
    {
        EventManager.GetInstance.AddEventListener("skin_ready_success", Success);
        EventManager.GetInstance.AddEventListener("skin_ready_fail", Fail);
        EventManager.GetInstance.AddEventListener("skin_video_success", Success2);
        EventManager.GetInstance.AddEventListener("skin_video_fail", Fail2);
        // Asks for the skin video's readiness; the answer returns through the skin_ready events,
        // so the listeners above are registered first.
        ADManager.Instance.IsAdReady("skin");
    }
    private void OnDisable()
    {
        EventManager.GetInstance.RemoveEventListener("skin_ready_success", Success);
        EventManager.GetInstance.RemoveEventListener("skin_ready_fail", Fail);
        EventManager.GetInstance.RemoveEventListener("skin_video_success", Success2);
        EventManager.GetInstance.RemoveEventListener("skin_video_fail", Fail2);
    }
    void Success(object obj)
    {
        Debug.Log("pifu ready success");
        isReadySkin = true;
    }
    void Fail(object obj)
    {
        Debug.Log("pifu ready fail");
        isReadySkin = false;
    }
    void Success2(object obj)
    {
        Debug.Log("pifu success");
        // Unlocks the pref key that OnClickWatchAD stored before opening the video, then redraws
        // the skin page so that slot becomes selectable.
        PlayerPrefs.SetInt(currentADSkin, 1);
        InitSkin();
    }
    void Fail2(object obj)
    {
        Debug.Log("pifu fail");
    }
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Cached once; Init and StartGame move it between local heights -3.3 and -3.82.
        HJ = Camera.main.transform.Find("HJ").gameObject;
        ADManager.Instance.CloseAd("banner");
        IconManager.Instance.OpenIcons();
        GameObject go = GameObject.FindWithTag("MainCamera");
        drop = go.GetComponent<Drop>();
        move = go.GetComponentInChildren<Move>();
        canvas_js = GameObject.Find("Canvas_js").transform.Find("GamePanel").gameObject;
        hjTransform = go.transform.Find("HJ");
        positionEnd = new Vector2(50f, 0);
        highScore.text = PlayerPrefs.GetInt("HIGHSCORE").ToString();
        // Resets the shared score each time this menu starts.
        Sta.score = 0f;

        // FIRSTGAME marks that defaults were written, so this block runs only while the key is
        // absent. MUTE 1 means sound on, SHOCK 1 means vibration on, and skin 1 starts unlocked
        // and selected.
        if (!PlayerPrefs.HasKey("FIRSTGAME"))
        {
            PlayerPrefs.SetInt("FIRSTGAME", 1);
            //声音
            PlayerPrefs.SetInt("MUTE", 1);
            //震动
            PlayerPrefs.SetInt("SHOCK", 1);
            //等级,解锁
            PlayerPrefs.SetInt("LASTLEVEL", 1);
            PlayerPrefs.SetInt("HIGHSCORE", 0);
            //进度条
            PlayerPrefs.SetFloat("PROGRESS", 0);
            //皮肤
            PlayerPrefs.SetInt("SKIN1", 1);
            PlayerPrefs.SetInt("SKIN2", 0);
            PlayerPrefs.SetInt("SKIN3", 0);
            PlayerPrefs.SetInt("SKIN4", 0);
            PlayerPrefs.SetInt("SKIN5", 0);
            PlayerPrefs.SetInt("SKIN6", 0);
            //当前皮肤
            PlayerPrefs.SetInt("CURRENTSKIN", 1);
            //技能
            PlayerPrefs.SetInt("SKILL", 0);
        }
        Input.multiTouchEnabled = false;
        Init();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnSkinClick_On()
    {
        AudioManager.instance.PlayButton();
        // Both toggles stay locked until the slide coroutine reaches its end, so a second tap
        // cannot start an opposing slide halfway. The visible toggle is swapped at once, not when
        // the slide ends.
        skinBt_On.GetComponent<Button>().interactable = false;
        skinBt_Off.GetComponent<Button>().interactable = false;
        StartCoroutine(Anim_On());
        skinBt_On.SetActive(false);
        skinBt_Off.SetActive(true);
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
    }
    public void OnSkinClick_Off()
    {
        AudioManager.instance.PlayButton();
        skinBt_On.GetComponent<Button>().interactable = false;
        skinBt_Off.GetComponent<Button>().interactable = false;
        StartCoroutine(Anim_Off());
        skinBt_On.SetActive(true);
        skinBt_Off.SetActive(false);
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
    }
    //动画脚本
    IEnumerator Anim_On()
    {
        while (true)
        {
            // Steps content 50 units right every 0.02 s of scaled time. For example, from x = 30
            // it takes 8 steps to reach 430, and then the toggles unlock.
            if (content.anchoredPosition.x >= 430f)
            {
                skinBt_On.GetComponent<Button>().interactable = true;
                skinBt_Off.GetComponent<Button>().interactable = true;
                yield break;
            }
            content.anchoredPosition += positionEnd;
            yield return new WaitForSeconds(.02f);
        }
    }
    IEnumerator Anim_Off()
    {
        while (true)
        {
            // Mirrors Anim_On, stepping left by 50 until x is at or below -396, then unlocking the
            // toggles.
            if (content.anchoredPosition.x <= -396f)
            {
                skinBt_On.GetComponent<Button>().interactable = true;
                skinBt_Off.GetComponent<Button>().interactable = true;
                yield break;
            }
            content.anchoredPosition -= positionEnd;
            yield return new WaitForSeconds(.02f);
        }
    }

    public void OnSkinButton(string na)
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }

        AudioManager.instance.PlayButton();


        // Hides every quanArr object before UpdataSkin shows the marker for the new choice.
        for (int i = 0; i < quanArr.Length; i++)
        {
            quanArr[i].SetActive(false);
        }

        Debug.Log(na[4]);
        // The fifth character of na is read as a digit; subtracting 48, the code of '0', turns
        // "SKIN3" into 3. Only one character is read, so only skin numbers 1 to 9 can be
        // expressed.
        PlayerPrefs.SetInt("CURRENTSKIN", na[4] - 48);
        Debug.Log(Convert.ToInt32(na[4]));
        UpdataSkin();
    }
    void UpdataSkin()
    {

        // Only HJ's child at index 1 is destroyed; child 0 stays. Destroy is deferred to the end
        // of the frame, so the new model is added while the old one still exists.
        if (hjTransform.childCount > 0)
        {
            Destroy(hjTransform.GetChild(1).gameObject);
        }

        // Instantiates SocketModel/Sock plus the current skin number, e.g. Sock2, under HJ. It
        // then tilts it -90° about X, centres it and doubles its scale.
        GameObject go = (GameObject)Instantiate(Resources.Load("SocketModel/Sock" + PlayerPrefs.GetInt("CURRENTSKIN")), hjTransform);
        go.transform.rotation = Quaternion.Euler(new Vector3(-90f, 0, 0));
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(2, 2, 2);
        // Every clone gets this same name, whichever prefab was loaded.
        go.name = "Sock1(Clone)";



        // Chooses which skinArr slot's Image marker to show. Slots 2 and 4 are crossed:
        // CURRENTSKIN 2 marks skinArr[3], CURRENTSKIN 4 marks skinArr[1], and CURRENTSKIN 5 marks
        // skinArr[4].
        int cur = PlayerPrefs.GetInt("CURRENTSKIN") - 1;
        if (cur == 1)
        {
            skinArr[3].transform.parent.Find("Image").gameObject.SetActive(true);
        }
        else if (cur == 3)
        {
            skinArr[1].transform.parent.Find("Image").gameObject.SetActive(true);
        }
        else
        {
            skinArr[PlayerPrefs.GetInt("CURRENTSKIN") - 1].transform.parent.Find("Image").gameObject.SetActive(true);
        }


    }

    public void OnAudioClick_On()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        audioBt_On.SetActive(false);
        audioBt_Off.SetActive(true);
        // MUTE stores 0 for silent and 1 for sound on; UpdateAudio applies it to both sources.
        PlayerPrefs.SetInt("MUTE", 0);
        UpdateAudio();
    }
    public void OnAudioClick_Off()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        audioBt_On.SetActive(true);
        audioBt_Off.SetActive(false);
        PlayerPrefs.SetInt("MUTE", 1);
        UpdateAudio();
    }

    //震动
    public void OnShockClick_On()
    {
        AudioManager.instance.PlayButton();
        shockBt_On.SetActive(false);
        shockBt_Off.SetActive(true);
        PlayerPrefs.SetInt("SHOCK", 0);
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
    }
    public void OnShockClick_Off()
    {
        AudioManager.instance.PlayButton();
        shockBt_On.SetActive(true);
        shockBt_Off.SetActive(false);
        PlayerPrefs.SetInt("SHOCK", 1);
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
    }

    /// <summary>
    /// Mutes or unmutes both AudioManager sources from MUTE; Init calls it on load and each audio
    /// toggle calls it after a change.
    /// </summary>
    public void UpdateAudio()
    {
        if (PlayerPrefs.GetInt("MUTE") == 0)
        {
            AudioManager.instance.audio.mute = true;
            AudioManager.instance.audio2.mute = true;

        }
        else
        {
            AudioManager.instance.audio.mute = false;
            AudioManager.instance.audio2.mute = false;
        }
    }

    void UpdateShock()
    {

    }

    //读取储存的数据
    void Init()
    {
        //读取声音
        if (PlayerPrefs.GetInt("MUTE") == 0)
        {
            audioBt_On.SetActive(false);
            audioBt_Off.SetActive(true);
        }
        else
        {
            audioBt_On.SetActive(true);
            audioBt_Off.SetActive(false);
        }
        UpdateAudio();
        //读取震动
        if (PlayerPrefs.GetInt("SHOCK") == 0)
        {
            shockBt_On.SetActive(false);
            shockBt_Off.SetActive(true);
        }
        else
        {
            shockBt_On.SetActive(true);
            shockBt_Off.SetActive(false);
        }
        //读取等级
        if (PlayerPrefs.GetInt("LASTLEVEL") == 71)
        {
            // Reached when LASTLEVEL is 71; any other value shows the active scene's build index,
            // not LASTLEVEL.
            level.text = "难度 ?";
        }
        else
        {
            level.text = "难度 " + SceneManager.GetActiveScene().buildIndex;
        }

        highScore.text = PlayerPrefs.GetInt("HIGHSCORE").ToString();
        progress.value = PlayerPrefs.GetFloat("PROGRESS");
        // PROGRESS holds a fraction from 0 to 1. For example, 0.456 becomes RoundToInt(45.6) = 46,
        // and the text shows 46%.
        progressText.text = "当前进度：" + Mathf.RoundToInt(PlayerPrefs.GetFloat("PROGRESS") * 100) + "%";

        // Builds the skin page, then replaces the model under HJ with the saved skin, then puts HJ
        // at its menu height of -3.3.
        InitSkin();
        UpdataSkin();
        HJ.transform.localPosition = new Vector3(HJ.transform.localPosition.x, -3.3f, HJ.transform.localPosition.z);
    }
    //皮肤显示
    void InitSkin()
    {
        // Slot i uses the key SKIN(i+1) and the sprite Texture/(i+1), or Texture/(i+1)BACK while
        // locked, so slot 0 reads SKIN1 and Texture/1.
        for (int i = 0; i < skinArr.Length; ++i)
        {
            GameObject go = skinArr[i];
            if (PlayerPrefs.GetInt("SKIN" + (i + 1)) == 1)
            {
                go.GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/" + (i + 1));
                go.GetComponent<Button>().interactable = true;
                go.transform.parent.Find("Image (1)").gameObject.SetActive(false);
            }
            else
            {
                go.GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/" + (i + 1) + "BACK");
                go.GetComponent<Button>().interactable = false;
                // Locked slots first show their Image (1) badge; ShowTB hides it again after 0.1 s
                // unless the skin video has reported ready by then.
                go.transform.parent.Find("Image (1)").gameObject.SetActive(true);
                StartCoroutine(ShowTB(go));

            }
        }

    }

    IEnumerator ShowTB(GameObject go)
    {
        // WaitForSeconds counts scaled time, so while timeScale is 0 the check waits until time
        // resumes.
        yield return new WaitForSeconds(0.1f);
        if (!isReadySkin)
        {
            go.transform.parent.Find("Image (1)").gameObject.SetActive(false);
        }
    }

    public void StartGame()
    {
        // Lowers HJ from the menu height -3.3 to the in-game height -3.82.
        HJ.transform.localPosition = new Vector3(HJ.transform.localPosition.x, -3.82f, HJ.transform.localPosition.z);
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        ADManager.Instance.OpenAd("banner");
        IconManager.Instance.CloseIcons();
        canvas.SetActive(false);
        canvas_js.SetActive(true);
        drop.enabled = true;
        move.enabled = true;
        // Runs once per install. Move stays off while YD.Guide pauses time, and Anim calls Guide2
        // two seconds later. Invoke counts scaled time, so that countdown only runs after the
        // guide resumes play.
        if (!PlayerPrefs.HasKey("FIRSTGAME2"))
        {
            move.enabled = false;
            PlayerPrefs.SetInt("FIRSTGAME2", 1);
            YD.instance.Guide();
            Invoke("Anim", 2f);
        }

    }

    void Delay()
    {
        move.enabled = true;
    }

    void Anim()
    {
        YD.instance.Guide2();
    }


    string currentADSkin = string.Empty;
    /// <summary>
    /// Remembers which pref key the reward unlocks; Success2 reads it when the skin video succeeds.
    /// </summary>
    public void OnClickWatchAD(string str)
    {
        Debug.Log("点击视频");
        ADManager.Instance.OpenAd("skin");
        currentADSkin = str;


    }

    public GameObject panel;
    public void TestClick(string str)
    {
        panel.SetActive(false);
        // str must be a build index in digits; Convert.ToInt32 throws a FormatException on other
        // text.
        SceneManager.LoadScene(Convert.ToInt32(str));
    }
    public void TestClick2()
    {
        panel.SetActive(true);
    }

    //游戏界面按钮
    private bool isMove = true;
    /// <summary>
    /// g1 to g3 are the guide's three step states, with b1 to b3 paired to them. The handlers below
    /// switch each pair together, and JudgeEnable reads which one is on.
    /// </summary>
    public GameObject g1, g2, g3;
    //移动方向
    public GameObject b1, b2, b3;
    //引导界面按钮
    public GameObject arrowZ;
    public GameObject arrowY;
    public GameObject XSYD;
    //移动按钮
    public void OnClickYou()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        // Steps right: state 1 becomes 2 and shows arrowZ, and state 2 becomes 3 and hides arrowY.
        // In state 3 nothing changes.
        if (JudgeEnable() == "1")
        {
            g2.SetActive(true);
            b2.SetActive(true);
            g1.SetActive(false);
            b1.SetActive(false);
            arrowZ.SetActive(true);
        }
        else if (JudgeEnable() == "2")
        {
            g3.SetActive(true);
            b3.SetActive(true);
            g2.SetActive(false);
            b2.SetActive(false);
            arrowY.SetActive(false);
        }

    }
    //引导界面移动按钮
    public void OnClickZuo()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        // Steps left, mirroring OnClickYou: 3 becomes 2 and shows arrowY, and 2 becomes 1 and
        // hides arrowZ. State 1 stays put.
        if (JudgeEnable() == "3")
        {
            g2.SetActive(true);
            b2.SetActive(true);
            g3.SetActive(false);
            b3.SetActive(false);
            arrowY.SetActive(true);
        }
        else if (JudgeEnable() == "2")
        {
            g1.SetActive(true);
            b1.SetActive(true);
            g2.SetActive(false);
            b2.SetActive(false);
            arrowZ.SetActive(false);
        }
    }

    /// <summary>
    /// Checks g1, then g2; any other state, including none active, counts as "3".
    /// </summary>
    string JudgeEnable()
    {
        if (g1.activeSelf)
        {
            return "1";
        }
        else if (g2.activeSelf)
        {
            return "2";
        }
        else
        {
            return "3";
        }
    }

    public void YDTC()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        
        AudioManager.instance.PlayButton();
        XSYD.SetActive(false);
    }

    public void YDStart()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        // StartGame plays its own vibration and button sound too, so both fire twice on this path.
        StartGame();
    }

    public void YDButton()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        
        AudioManager.instance.PlayButton();
        XSYD.SetActive(true);
    }

    public void TS()
    {
        if (PlayerPrefs.GetInt("SHOCK") == 1)
        {
            ADManager.Instance.ShockPhone();
        }
        AudioManager.instance.PlayButton();
        ADManager.Instance.OpenFeedback();
    }
}
