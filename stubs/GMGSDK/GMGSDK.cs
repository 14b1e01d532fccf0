// Stand-in for the publisher SDK's GMGSDK: ads and videos play at once, charges answer unpaid, logs go to Debug.Log, the exit quits the game.
using System.Collections.Generic;
using UnityEngine;

namespace GMGSDK
{
    public static class GMGSDK
    {
        private static bool chargeResult;

        public static SDKCallback Callback { get; private set; }
        public static bool IsVIP { get; private set; }

        public static void Init(SDKCallback callback)
        {
            Callback = callback;
            Debug.Log("SDK: init");
        }

        public static void ExitGame()
        {
            Application.Quit();
        }

        public static void ShareFacebook(System.Action<bool> callback, string data = "")
        {
            Debug.Log("SDK: shared");
            callback(true);
        }

        public static void SetIsVIP(bool isVip)
        {
            IsVIP = isVip;
        }

        public static void GetGamePromotionData(bool flag, int pageId, System.Action<List<GameShowData>> callback)
        {
            callback(new List<GameShowData>());
        }

        public static void ShowAd(int pageId, System.Action<bool, PushType, AdPlayResultCode, int> callback)
        {
            Debug.Log("SDK: ad shown on page " + pageId);
            callback(true, PushType.Interstitial, AdPlayResultCode.Success, 0);
        }

        public static void ShowVideo(int id, System.Action<bool> callback)
        {
            Debug.Log("SDK: video " + id + " watched");
            callback(true);
        }

        public static void Charge(int iapPoint, bool flag, int pointId, int count, System.Action<bool> callback)
        {
            Debug.Log("SDK: charge " + iapPoint + (chargeResult ? " paid" : " unpaid"));
            callback(chargeResult);
        }

        public static void SendLog(string message)
        {
            Debug.Log("SDK log: " + message);
        }

        /// <summary>Stand-in only, for tests: makes later charges answer paid (true) or unpaid (false).</summary>
        public static void SetChargeResultForTest(bool paid)
        {
            chargeResult = paid;
        }
    }
}
