/*
 * Calls ADManager, AndroidManager and EventManager directly in the test process, for the calls
 * that no scripted play reaches. Lines captures everything printed while an action runs, so each
 * [sdk] line can be checked, and ad answers come back as events after a frame is run.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The calls that nothing in the menu or the level makes, made from the game's own classes.</summary>
public class Sdk
{
    /// <summary>
    /// Console.Out is restored in finally, so an assert that fails inside act still leaves later
    /// output going to the real console.
    /// </summary>
    static string Lines(Action act)
    {
        TextWriter old = Console.Out;
        StringWriter w = new StringWriter();
        Console.SetOut(w);
        try { act(); }
        finally { Console.SetOut(old); }
        return w.ToString();
    }

    [Fact]
    public void Ads_and_analytics_reach_the_sdk_and_answers_come_back_as_events()
    {
        // The object is created and one frame is run before Instance is read; the test relies on
        // that order.
        new GameObject("ADManager", typeof(ADManager));
        PlayerLoop.RunFrame();
        ADManager ad = ADManager.Instance;
        string said = Lines(() =>
        {
            ad.OpenAd("x"); ad.CloseAd("x"); ad.IsAdReady("x"); ad.ShockPhone(); ad.TJCustomEvent("e"); ad.TJCustomEvent("e", "l");
            ad.OpenFeedback(); ad.StartLevel("3"); ad.FinishLevel("3", "9"); ad.FailLevel("3", "9"); PlayerLoop.RunFrame();
        });
        // The trailing newline makes each call match a whole printed line.
        foreach (string call in new[] { "openAd(x)", "closeAd(x)", "isAdReady(x)", "ShockPhone()", "TJCustomEvent(e)", "TJCustomEvent(e, l)", "OpenFeedback()", "startLevel(3)", "finishLevel(3, 9)", "failLevel(3, 9)" })
            Assert.Contains("[sdk] " + call + "\n", said);
        string got = "";
        Event_CallBack ok = o => got += "ok ", no = o => got += "no ";
        // The listeners on "x" for Video, Ready and None take their callbacks in different orders;
        // one open, one readiness check and a frame must append exactly "ok no ".
        ad.AddEventListener(EventArg.EventType.Video, "x", ok, no);
        ad.AddEventListener(EventArg.EventType.Ready, "x", no, ok);
        ad.AddEventListener(EventArg.EventType.None, "x", no, no);
        Lines(() => { ad.OpenAd("x"); ad.IsAdReady("x"); PlayerLoop.RunFrame(); });
        Assert.Equal("ok no ", got);
        ad.RemoveEventListener(EventArg.EventType.Video, "x", ok, no);
        ad.RemoveEventListener(EventArg.EventType.Ready, "x", no, ok);
        // After both removals, another open and check, a direct dispatch of "x" and a frame add
        // nothing more.
        Lines(() => { ad.OpenAd("x"); ad.IsAdReady("x"); EventManager.GetInstance.DispatchEvent("x"); PlayerLoop.RunFrame(); });
        Assert.Equal("ok no ", got);
    }

    [Fact]
    public void EventManager_dispatches_in_order_removes_and_ignores_unknown_names()
    {
        string got = "";
        // Each callback appends its letter and the payload: both fire for 1 in the order they were
        // added, only b fires for 2, neither fires for 3, and an unknown name adds nothing without
        // throwing.
        Event_CallBack a = o => got += "a" + o, b = o => got += "b" + o;
        EventManager em = EventManager.GetInstance;
        em.AddEventListener("tick", a);
        em.AddEventListener("tick", b);
        em.DispatchEvent("tick", 1);
        em.RemoveEventListener("tick", a);
        em.DispatchEvent("tick", 2);
        em.RemoveEventListener("tick", b);
        em.DispatchEvent("tick", 3);
        em.DispatchEvent("unknown");
        Assert.Equal("a1b1b2", got);
    }

    [Fact]
    public void The_rest_of_AndroidManager_reaches_the_sdk()
    {
        AndroidManager.Init();
        // Set in this process so that GetIconCount and GetIconURL see two pictures; it is cleared
        // once the calls are done.
        Environment.SetEnvironmentVariable("PROMO_ICONS", Jobs.Icons(2, true));
        string url = null;
        string said = Lines(() =>
        {
            AndroidManager.UseCDKey("k");
            Assert.Equal(0, AndroidManager.GetGiftCtrlFlagUse(7));
            AndroidManager.OpenExitGame(); AndroidManager.OpenActivityPage(); AndroidManager.OpenActivityNotice(); AndroidManager.OpenRank(); AndroidManager.OpenUserAgreement();
            AndroidManager.OrderPay(1); AndroidManager.OrderPay(1, "u"); AndroidManager.OrderPay(1, 2, "u");
            Assert.False(AndroidManager.IsMoreGameBtn());
            AndroidManager.OpenMoreGame();
            Assert.Equal(2, AndroidManager.GetIconCount());
            url = AndroidManager.GetIconURL(1);
            AndroidManager.OnIconClicked(1);
        });
        Environment.SetEnvironmentVariable("PROMO_ICONS", null);
        Assert.EndsWith("/b.png", url);
        // Some printed names differ from the method names, for example OpenActivityPage prints
        // openActivity().
        foreach (string call in new[] { "useCDKey(k)", "getGiftCtrlFlagUse(7)", "openExitGame()", "openActivity()", "openActivityNotice()", "openRank()", "openUserAgreement()",
            "orderPay(1)", "orderPay(1, u)", "orderPay(1, 2, u)", "isMoreGameBtn()", "openMoreGame()", "GetIconCount()", "GetIconURL(1)", "OnIconClicked(1 b.png)" })
            Assert.Contains("[sdk] " + call + "\n", said);
    }
}
