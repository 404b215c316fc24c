/*
 * Declares the iOS native functions that ADManager calls on iPhone. DllImport("__Internal") binds
 * each extern to a function linked statically into the app, so the native side must export a C
 * function with exactly the method's name and matching parameters. Nothing here checks the
 * platform, so callers must invoke these only on iOS. Entry points are matched by name, so the
 * multi-argument forms use distinct names (TJCustomEvent2, OrderPay2, OrderPay3) rather than C#
 * overloads. Ad readiness and video results are not returned here; they arrive later through
 * ADManager's callbacks.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class IOSManager : MonoBehaviour
{
    #region 广告相关接口

    /// <summary>
    /// 打开广告
    /// </summary>
    /// <param name="adName">要打开的广告名称 见游戏SDK文档【激励视频游戏中实现为game_start】</param>
    [DllImport("__Internal")]
    public static extern void OpenAd(string adName);

    /// <summary>
    /// 关闭游戏中的视频广告
    /// </summary>
    /// <param name="adName"></param>
    [DllImport("__Internal")]
    public static extern void CloseAd(string adName);

    /// <summary>
    /// 检查广告是否可显示、可播放的回调方法
    /// 激励视频广告 回调方法值格式为 videoName_ready_success，videoName_ready_fail
    /// </summary>
    /// <param name="adName">检查激励视频广告时为：game_start等。</param>
    [DllImport("__Internal")]
    public static extern void IsAdReady(string adName);

    /// <summary>
    /// 震动手机
    /// </summary>
    [DllImport("__Internal")]
    public static extern void ShockPhone();

    /// <summary>
    /// 友盟自定义事件
    /// </summary>
    /// <param name="eventId"></param>
    [DllImport("__Internal")]
    public static extern void TJCustomEvent(string eventId);

    //<summary>
    //统计自定义事件
    //</summary>
    //<param name="eventId">自定事件Id</param>
    //<param name="label">自定义事件标签</param>
    [DllImport("__Internal")]
    public static extern void TJCustomEvent2(string eventId, string label);

    /// <summary>
    /// 发起支付
    /// </summary>
    /// <param name="payId"></param>
    [DllImport("__Internal")]
    public static extern void OrderPay(int payId);

    /// <summary>
    /// 发起支付
    /// </summary>
    /// <param name="payId"></param>
    /// <param name="userData"></param>
    [DllImport("__Internal")]
    public static extern void OrderPay2(int payId, string userData);


    /// <summary>
    /// 发起支付
    /// </summary>
    /// <param name="payId"></param>
    /// <param name="price"></param>
    /// <param name="userData"></param>
    [DllImport("__Internal")]
    public static extern void OrderPay3(int payId, int price, string userData);


    /// <summary>
    /// CDKEY激活
    /// </summary>
    /// <param name="dhm"></param>
    [DllImport("__Internal")]
    public static extern void UseCDKey(string dhm);

    /// <summary>
    /// 判断一次性激励领取控制（参考：冒泡产品接口文档V1.1.0）
    /// </summary>
    /// <param name="giftId"></param>
    /// <returns></returns>
    [DllImport("__Internal")]
    public static extern int GetGiftCtrlFlagUse(int giftId);

    /// <summary>
    /// 唤起活动页面
    /// </summary>
    [DllImport("__Internal")]
    public static extern void OpenActivityPage();

    /// <summary>
    /// 唤起公告展示
    /// </summary>
    [DllImport("__Internal")]
    public static extern void OpenActivityNotice();

    /// <summary>
    /// 唤起排行
    /// </summary>
    [DllImport("__Internal")]
    public static extern void OpenRank();

    /// <summary>
    /// 打开冒泡游戏用户协议
    /// </summary>
    [DllImport("__Internal")]
    public static extern void OpenUserAgreement();

    /// <summary>
    /// 打开问题反馈界面
    /// </summary>
    [DllImport("__Internal")]
    public static extern void OpenFeedback();

    /// <summary>
    /// 统计关卡开始
    /// </summary>
    /// <param name="level"></param>
    [DllImport("__Internal")]
    public static extern void StartLevel(string level);

    /// <summary>
    /// 统计关卡成功通过
    /// </summary>
    /// <param name="level"></param>
    /// <param name="score"></param>
    [DllImport("__Internal")]
    public static extern void FinishLevel(string level, string score);

    /// <summary>
    /// 统计关卡未通过
    /// </summary>
    /// <param name="level"></param>
    /// <param name="score"></param>
    [DllImport("__Internal")]
    public static extern void FailLevel(string level, string score);

    #endregion
}
