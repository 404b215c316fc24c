/*
 * Bridges to the Java side of the game over JNI. Init fetches the running Unity activity once, and
 * every other method calls a method of that activity by its exact, case-sensitive Java name. All
 * methods are static and share the cached activity, so Init must run first. Before Init, every
 * call is skipped, and value-returning calls give fixed defaults: 0, false or a placeholder
 * string. The argument types select the Java overload, so the activity must declare methods with
 * matching signatures and return types.
 */
using UnityEngine;

public class AndroidManager : MonoBehaviour
{
    static AndroidJavaClass m_unityPlayer;             //unity进程
    static AndroidJavaObject m_curActivity;            //unity进程产生的唯一的当前Activity实例对象

    /// <summary>
    /// 初始化安卓工具类，必须在使用其他任何方法之前被调用。
    /// </summary>
    public static void Init()
    {
        // UnityPlayer's static currentActivity field holds the activity hosting the player.
        // Creating an AndroidJavaClass needs an Android JVM, which is why ADManager calls Init
        // only on Android.
        m_unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_curActivity = m_unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }

    #region 广告相关接口

    /// <summary>
    /// 检查广告是否可显示、可播放的回调方法
    /// 激励视频广告 回调方法值格式为 videoName_ready_success、videoName_ready_fail
    /// </summary>
    /// <param name="adName">检查激励视频广告时为：game_start等。</param>
    public static void IsAdReady(string adName)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("isAdReady", adName);
        }
    }

    /// <summary>
    /// 激励视频广告游戏中调用【目前SDK只支持此接口】
    /// </summary>
    /// <param name="adName">游戏开始时激励视频为game_start等。</param>
    public static void OpenAd(string adName)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openAd", adName);
        }
    }

    /// <summary>
    /// 关闭视频广告游戏中调用
    /// </summary>
    /// <param name="adName">game_start等。</param>
    public static void CloseAd(string adName)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("closeAd", adName);
        }
    }

    /// <summary>
    /// 激活CDKey
    /// </summary>
    /// <param name="dhm">兑换码字符串</param>
    public static void UseCDKey(string dhm)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("useCDKey", dhm);
        }
    }

    /// <summary>
    /// 判断一次性激励领取控制（参考：冒泡产品接口文档V1.1.0）
    /// </summary>
    /// <param name="giftId"></param>
    /// <returns></returns>
    public static int GetGiftCtrlFlagUse(int giftId)
    {
        if (m_curActivity != null)
        {
            // Call<int> requires the Java method to return int; without a cached activity the
            // result is 0.
            return m_curActivity.Call<int>("getGiftCtrlFlagUse", giftId);
        }
        return 0;
    }

    #endregion

    #region 活动推广

    /// <summary>
    /// 安卓物理按键退出广告
    /// </summary>
    public static void OpenExitGame()
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openExitGame");
        }
    }

    /// <summary>
    /// 安卓物理按键退出广告是否可用
    /// </summary>
    /// <returns></returns>
    public static bool IsSupportExit()
    {
        if (m_curActivity != null)
        {
            // False before Init, which makes ADManager fall back to its own exit panel.
            return m_curActivity.Call<bool>("isSupportExit");
        }
        return false;
    }

    /// <summary>
    /// 唤起活动页面
    /// </summary>
    public static void OpenActivityPage()
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openActivity");
        }
    }

    /// <summary>
    /// 唤起公告展示
    /// </summary>
    public static void OpenActivityNotice()
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openActivityNotice");
        }
    }

    /// <summary>
    /// 唤起排行
    /// </summary>
    public static void OpenRank()
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openRank");
        }
    }

    /// <summary>
    /// 唤起冒泡游戏用户协议
    /// </summary>
    public static void OpenUserAgreement()
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openUserAgreement");
        }
    }
    #endregion

    #region 支付相关接口

    /// <summary>
    /// 发起支付
    /// </summary>
    /// <param name="payId"></param>
    public static void OrderPay(int payId)
    {
        // All three OrderPay overloads call "orderPay". JNI picks the Java method by argument
        // list: (int), (int, String) or (int, int, String).
        if (m_curActivity != null)
        {
            m_curActivity.Call("orderPay", payId);
        }

    }

    /// <summary>
    /// 发起支付
    /// </summary>
    /// <param name="payId"></param>
    /// <param name="userData"></param>
    public static void OrderPay(int payId, string userData)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("orderPay", payId, userData);
        }
    }

    /// <summary>
    /// 发起支付
    /// </summary>
    /// <param name="payId"></param>
    /// <param name="price"></param>
    /// <param name="userData"></param>
    public static void OrderPay(int payId, int price, string userData)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("orderPay", payId, price, userData);
        }
    }

    #endregion

    #region 互动游戏相关接口

    /// <summary>
    /// 是否显示返回按键
    /// </summary>
    /// <returns></returns>
    public static bool IsMoreGameBtn()
    {
        if (m_curActivity != null)
        {
            // Defaults to false when no activity is cached.
            return m_curActivity.Call<bool>("isMoreGameBtn");
        }
        return false;
    }

    /// <summary>
    /// 返回到游戏列表页面
    /// </summary>
    public static void OpenMoreGame()
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("openMoreGame");
        }
    }

    /// <summary>
    /// 统计自定义事件
    /// </summary>
    /// <param name="eventId">自定事件Id</param>
    public static void TJCustomEvent(string eventId)
    {
        if (m_curActivity != null)
        {
            m_curActivity.Call("TJCustomEvent", eventId);
        }
    }

    //<summary>
    //统计自定义事件
    //</summary>
    //<param name="eventId">自定事件Id</param>
    //<param name="label">自定义事件标签</param>
    public static void TJCustomEvent(string eventId, string label)
    {
        if (m_curActivity != null)
        {
            // Same Java name as the one-argument form; the extra String selects the two-parameter
            // overload.
            m_curActivity.Call("TJCustomEvent", eventId, label);
        }
    }

    /// <summary>
    /// 让手机震动
    /// </summary>
    public static void ShockPhone()
    {
        if (m_curActivity != null)
            m_curActivity.Call("ShockPhone");
    }


    /// <summary>
    /// 统计图标被点击的次数
    /// </summary>
    /// <param name="id"></param>
    public static void OnIconClicked(int id)
    {
        // id is the promotion index the clicked icon was showing, as stored by IconManager for
        // that button.
        if (m_curActivity != null)
            m_curActivity.Call("OnIconClicked", id);
    }

    /// <summary>
    /// 获取图标资源路径
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static string GetIconURL(int id)
    {
        // When there is no activity, the placeholder text is returned unchanged, so callers never
        // get null from this path.
        string url = "the iconURL is null...";
        if (m_curActivity != null)
            url = m_curActivity.Call<string>("GetIconURL", id);
        return url;
    }


    /// <summary>
    /// 获取打开了Icon互推客户端的数量
    /// </summary>
    /// <returns></returns>
    public static int GetIconCount()
    {
        // Stays 0 before Init, and IconManager treats anything under 2 as nothing to show.
        int count = 0;
        if (m_curActivity != null)
            count = m_curActivity.Call<int>("GetIconCount");
        return count;
    }


    /// <summary>
    /// 物理按键动画展示处理函数
    /// </summary>
    public static void ApplicationExit()
    {
        if (m_curActivity != null)
            m_curActivity.Call("ApplicationExit");
    }

    /// <summary>
    /// 打开问题反馈界面
    /// </summary>
    public static void OpenFeedback()
    {
        if (m_curActivity != null)
            m_curActivity.Call("OpenFeedback");
    }

    #endregion

    #region level相关接口

    /// <summary>
    /// 统计关卡开始
    /// </summary>
    /// <param name="level"></param>
    public static void StartLevel(string level)
    {
        // The level methods pass their strings through unchanged. Their Java names are lower camel
        // case, unlike the TJCustomEvent and ShockPhone group, and each must match exactly.
        if (m_curActivity != null)
            m_curActivity.Call("startLevel", level);
    }

    /// <summary>
    /// 统计关卡成功通过
    /// </summary>
    /// <param name="level"></param>
    /// <param name="score"></param>
    public static void FinishLevel(string level, string score)
    {
        if (m_curActivity != null)
            m_curActivity.Call("finishLevel", level, score);
    }

    /// <summary>
    /// 统计关卡未通过
    /// </summary>
    /// <param name="level"></param>
    /// <param name="score"></param>
    public static void FailLevel(string level, string score)
    {
        if (m_curActivity != null)
            m_curActivity.Call("failLevel", level, score);
    }

    #endregion
}
