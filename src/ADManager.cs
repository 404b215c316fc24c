/*
 * Routes game requests to the native ad and analytics layer: each public method checks
 * Application.platform and forwards to AndroidManager on Android or IOSManager on iOS, and
 * elsewhere only logs or does nothing. Results come back as string event names through
 * AdCheckCallBack and VideoCallBack, which pass them to EventManager. AddEventListener builds
 * those same names from an ad name and an EventArg.EventType, so game code can subscribe to them.
 * Awake keeps one surviving component across scene loads. Start must initialise AndroidManager
 * before any forwarded Android call reaches Java, because AndroidManager skips calls until then.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 冒泡广告SDK的统一管理器。
/// 注意：脚本必须挂在Unity场景中不会被销毁的物体上。并且修改物体的Name为"ADManager"。
/// 
/// 使用方法：
/// 1、打开广告方法： ADManager.Instance.OpenAd("game_start");
/// 2、关闭广告方法： ADManager.Instance.CloseAd("game_start");
/// 3、添加广告看完或失败回调：
/// 在Start/Awake方法里面添加 ADManager.Instance.AddEventListener(EventArg.EventType.Video, "game_start", AdSuccessCallBack, AdFailCallBack);
/// AdSuccessCallBack、AdFailCallBack 是广告回调的方法，需要注意方法必须是无参数，返回值为空。
/// Events是SDK提供的广告类型，AdSuccessCallBack表示广告成功后执行，AdFailCallBack表示广告失败时执行。
/// </summary>
public class ADManager : MonoBehaviour
{
    /// <summary>
    /// Unity reports the Android back button as KeyCode.Escape. If the Java side has its own exit
    /// screen, that screen is opened. Otherwise the in-game exit panel is activated and the
    /// "exit_game" ad is requested. IsSupportExit returns false before AndroidManager.Init and off
    /// Android, so those cases always take the else branch.
    /// </summary>
    private void Update()
    {
        //监听安卓弹出退出界面前的东西
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (AndroidManager.IsSupportExit())
            {
                AndroidManager.OpenExitGame();
            }
            else
            {
                //调出弹窗,打开更多游戏
                UIManager2.instance.exit.SetActive(true);
                OpenAd("exit_game");
            }
        }
    }

    /// <summary>
    /// Only Android needs setup: AndroidManager caches the current activity here, and every
    /// AndroidManager call before this is skipped. iOS calls go straight to linked native functions
    /// and need no init.
    /// </summary>
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.Init();
        }
    }

    #region 回调方法 用于SDK调用
    /// <summary>
    /// 检查广告可用是否的回调
    /// </summary>
    /// <param name="param"></param>
    public void AdCheckCallBack(string param)
    {
        // The incoming string is used as the event name as it is. A reply such as
        // "game_start_ready_success" reaches listeners added with EventType.Ready and the name
        // "game_start". Unregistered names are ignored, and listeners receive null as sender.
        EventManager.GetInstance.DispatchEvent(param, null);//监听
        Debug.Log("ADManager:AdCheckCallBack->" + param);
    }

    /// <summary>
    /// 激励视频广告回调
    /// </summary>
    /// <param name="param"></param>
    public void VideoCallBack(string param)
    {
        // Same routing as AdCheckCallBack: "game_start_video_fail", for example, runs the fail
        // callback registered with EventType.Video for "game_start".
        EventManager.GetInstance.DispatchEvent(param, null);
        Debug.Log("ADManager:VideoCallBack->" + param);
    }

    #endregion

    #region 暴露给外部的方法

    /// <summary>
    /// 打开冒泡广告
    /// </summary>
    /// <param name="adName">定义见冒泡广告SDK文档</param>
    public void OpenAd(string adName)
    {
        // On platforms other than Android and iPhone, such as the editor, nothing is forwarded and
        // the call is only logged, so no success or fail event follows.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.OpenAd(adName);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.OpenAd(adName);
        }
        Debug.Log("ADManager:OpenAd->" + "adName is " + adName);
    }

    /// <summary>
    /// 关闭冒泡广告
    /// </summary>
    /// <param name="adName"></param>
    public void CloseAd(string adName)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.CloseAd(adName);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.CloseAd(adName);
        }
        Debug.Log("ADManager:CloseAd->" + "adName is " + adName);
    }


    /// <summary>
    /// 检查广告是否可播放或者可显示
    /// 激励视频广告 结果回调方法值格式为 videoName_ready_success，videoName_ready_fail
    /// </summary>
    /// <param name="adName">video类型参考：game_start</param>
    public void IsAdReady(string adName)
    {
        // The answer is not a return value. It arrives later as an event name through
        // AdCheckCallBack, so add listeners with EventType.Ready before calling this.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.IsAdReady(adName);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.IsAdReady(adName);
        }
        Debug.Log("ADManager:IsAdReady->" + "adName is " + adName);
    }

    /// <summary>
    /// 震动手机
    /// </summary>
    public void ShockPhone()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.ShockPhone();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.ShockPhone();
        }
    }

    /// <summary>
    /// 友盟自定义事件
    /// </summary>
    /// <param name="eventId">eventId</param>
    public void TJCustomEvent(string eventId)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.TJCustomEvent(eventId);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.TJCustomEvent(eventId);
        }
    }

    /// <summary>
    /// 友盟自定义事件，带参数
    /// </summary>
    /// <param name="eventId">eventId</param>
    /// <param name="label">Map标记</param>
    public void TJCustomEvent(string eventId, string label)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.TJCustomEvent(eventId, label);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // The iOS binding for the labelled form is the separately named TJCustomEvent2, while
            // Android reuses the overloaded TJCustomEvent.
            IOSManager.TJCustomEvent2(eventId, label);
        }
    }

    /// <summary>
    /// 打开问题反馈界面
    /// </summary>
    public void OpenFeedback()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.OpenFeedback();
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.OpenFeedback();
        }
    }

    /// <summary>
    /// 添加广告事件的监听回调
    /// </summary>
    /// <param name="eventType">广告类型</param>
    /// <param name="videoName">回调方法定义见冒泡广告SDK文档</param>
    /// <param name="successCallBack"></param>
    /// <param name="failCallBack"></param>
    public void AddEventListener(EventArg.EventType eventType, string videoName, Event_CallBack successCallBack, Event_CallBack failCallBack)
    {
        // Names combine the ad name and a type suffix. For example, "game_start" with
        // EventType.Video gives "game_start_video_success" and "game_start_video_fail". These must
        // match the strings the native layer passes to the callbacks above.
        string successEventName = "", failEventName = "";
        if (eventType == EventArg.EventType.Video)//广告视频
        {
            successEventName = string.Format("{0}_video_success", videoName);
            failEventName = string.Format("{0}_video_fail", videoName);
        }
        else if (eventType == EventArg.EventType.Ready)
        {
            successEventName = string.Format("{0}_ready_success", videoName);
            failEventName = string.Format("{0}_ready_fail", videoName);
        }
        else
        {
            // EventType.None, or any other unhandled value, yields no names, so nothing is
            // registered and only a log line is written.
            successEventName = null;
            failEventName = null;
            Debug.Log("ADManager:AddEventListener->" + "eventName is null.");
        }

        if (successEventName != null && failEventName != null)
        {
            // Each name keeps one multicast delegate in EventManager, so adding the same delegate
            // twice makes it run twice per event.
            EventManager.GetInstance.AddEventListener(failEventName, failCallBack);
            EventManager.GetInstance.AddEventListener(successEventName, successCallBack);
        }
    }

    /// <summary>
    /// 移除广告事件回调监听
    /// </summary>
    /// <param name="eventType">广告类型</param>
    /// <param name="videoName">回调方法定义见冒泡广告SDK文档</param>
    /// <param name="successCallBack"></param>
    /// <param name="failCallBack"></param>
    public void RemoveEventListener(EventArg.EventType eventType, string videoName, Event_CallBack successCallBack, Event_CallBack failCallBack)
    {
        // Builds the same names as AddEventListener, so removal works only with the same type, ad
        // name and delegate instances that were added.
        string successEventName = "", failEventName = "";
        if (eventType == EventArg.EventType.Video)//广告视频
        {
            successEventName = string.Format("{0}_video_success", videoName);
            failEventName = string.Format("{0}_video_fail", videoName);
        }
        else if (eventType == EventArg.EventType.Ready)
        {
            successEventName = string.Format("{0}_ready_success", videoName);
            failEventName = string.Format("{0}_ready_fail", videoName);
        }
        else
        {
            successEventName = null;
            failEventName = null;
            Debug.Log("ADManager:RemoveEventListener->" + "eventName is null.");
        }

        if (successEventName != null && failEventName != null)
        {
            EventManager.GetInstance.RemoveEventListener(failEventName, failCallBack);
            EventManager.GetInstance.RemoveEventListener(successEventName, successCallBack);
        }
    }

    /// <summary>
    /// 统计关卡开始
    /// </summary>
    /// <param name="level"></param>
    public void StartLevel(string level)
    {
        // Level and score travel as strings. StartLevel, FinishLevel and FailLevel share this
        // dispatch and forward nothing off Android and iPhone.
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.StartLevel(level);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.StartLevel(level);
        }
    }

    /// <summary>
    /// 统计关卡成功通过
    /// </summary>
    /// <param name="level"></param>
    /// <param name="score"></param>
    public void FinishLevel(string level, string score)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.FinishLevel(level, score);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.FinishLevel(level, score);
        }
    }

    /// <summary>
    /// 统计关卡未通过
    /// </summary>
    /// <param name="level"></param>
    /// <param name="score"></param>
    public void FailLevel(string level, string score)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidManager.FailLevel(level, score);
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            IOSManager.FailLevel(level, score);
        }
    }

    #endregion

    #region 外部可改变的属性
    /// <summary>
    /// Static, so it outlives scene reloads. Once the first ADManager has run Awake, any copy
    /// created by a reloaded scene finds this true and destroys itself.
    /// </summary>
    private static bool isExist = false;

    /// <summary>
    /// Returns the component registered in Awake; reached before any Awake, it makes one on a new
    /// "ADManager" object, whose Awake registers it.
    /// </summary>
    public static ADManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GameObject("ADManager").AddComponent<ADManager>();
            }
            return _instance;
        }
    }
    #endregion

    #region 私有变量、方法
    private static ADManager _instance = null;

    /// <summary>
    /// Later duplicates destroy their whole GameObject, not only this component, so anything else
    /// placed on that object goes with it.
    /// </summary>
    void Awake()
    {
        if (!isExist)
        {
            DontDestroyOnLoad(gameObject);
            isExist = true;
            ADManager._instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }
    }

    #endregion
}
