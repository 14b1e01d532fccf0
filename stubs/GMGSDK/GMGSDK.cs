using System.Collections.Generic;

namespace GMGSDK
{
    public static class GMGSDK
    {
        public static void Init(SDKCallback callback) { }
        public static void ExitGame() { }
        public static void ShareFacebook(System.Action<bool> callback, string data = "") { }
        public static void SetIsVIP(bool isVip) { }
        public static void GetGamePromotionData(bool flag, int pageId, System.Action<List<GameShowData>> callback) { }
    }
}
