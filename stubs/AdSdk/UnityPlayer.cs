// Stand-in for the Android side of the ad SDK (not the SDK's code): the Java classes that
// AndroidManager reaches through AndroidJavaClass("com.unity3d.player.UnityPlayer").currentActivity.
// Each call it receives is written out as a line; ad answers come back through UnitySendMessage
// as the SDK sends them. AD_RESULT=fail makes every ad fail; PROMO_ICONS names a folder whose
// picture files are the promoted games.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static object currentActivity = new GameActivity();

        /// <summary>The engine's part: delivers method(message) to the scripts of the active object
        /// objectName at the next frame.</summary>
        public static void UnitySendMessage(string objectName, string method, string message)
        {
            UnityEngine.World.messages.Add(new[] { objectName, method, message });
        }
    }

    public class GameActivity
    {
        static void Say(string args = "", [CallerMemberName] string method = null)
        {
            Console.WriteLine("[sdk] " + method + "(" + args + ")");
        }

        static string Result(string adName, string kind)
        {
            return adName + "_" + kind + (Environment.GetEnvironmentVariable("AD_RESULT") == "fail" ? "_fail" : "_success");
        }

        static List<string> Games()
        {
            List<string> games = new List<string>();
            string folder = Environment.GetEnvironmentVariable("PROMO_ICONS");
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return games;
            foreach (string f in Directory.GetFiles(folder))
                if (Array.IndexOf(new[] { ".png", ".jpg", ".jpeg", ".gif", ".bmp" }, Path.GetExtension(f).ToLowerInvariant()) >= 0) games.Add(f);
            games.Sort(StringComparer.Ordinal);
            return games;
        }

        public void isAdReady(string adName)
        {
            Say(adName);
            UnityPlayer.UnitySendMessage("ADManager", "AdCheckCallBack", Result(adName, "ready"));
        }

        /// <summary>Shows the ad; the video's end is answered as a success, or a fail with AD_RESULT=fail.</summary>
        public void openAd(string adName)
        {
            Say(adName);
            UnityPlayer.UnitySendMessage("ADManager", "VideoCallBack", Result(adName, "video"));
        }

        public void closeAd(string adName) { Say(adName); }
        public void useCDKey(string dhm) { Say(dhm); }
        public int getGiftCtrlFlagUse(int giftId) { Say(giftId.ToString()); return 0; }
        public void openExitGame() { Say(); }
        /// <summary>This SDK has no exit screen of its own.</summary>
        public bool isSupportExit() { Say(); return false; }
        public void openActivity() { Say(); }
        public void openActivityNotice() { Say(); }
        public void openRank() { Say(); }
        public void openUserAgreement() { Say(); }
        /// <summary>No purchase ever succeeds here.</summary>
        public void orderPay(int payId) { Say(payId.ToString()); }
        public void orderPay(int payId, string userData) { Say(payId + ", " + userData); }
        public void orderPay(int payId, int price, string userData) { Say(payId + ", " + price + ", " + userData); }
        public bool isMoreGameBtn() { Say(); return false; }
        public void openMoreGame() { Say(); }
        public void TJCustomEvent(string eventId) { Say(eventId); }
        public void TJCustomEvent(string eventId, string label) { Say(eventId + ", " + label); }
        public void ShockPhone() { Say(); }
        public void OnIconClicked(int id) { Say(id + " " + Path.GetFileName(Games()[id])); }
        public string GetIconURL(int id) { Say(id.ToString()); return new Uri(Games()[id]).AbsoluteUri; }
        public int GetIconCount() { Say(); return Games().Count; }
        public void ApplicationExit() { Say(); UnityEngine.Application.Quit(); }
        public void OpenFeedback() { Say(); }
        public void startLevel(string level) { Say(level); }
        public void finishLevel(string level, string score) { Say(level + ", " + score); }
        public void failLevel(string level, string score) { Say(level + ", " + score); }
    }
}
