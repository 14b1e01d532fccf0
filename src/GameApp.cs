using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class GameApp
    {
        public static GameApp GetInstance() { return default; }
        public GameState GetGameState() { return default; }
        public GameScene GetGameScene() { return default; }
        public GameConfig GetGameConfig() { return default; }
        public void Save() { }
        public void InitConfigDataAndGameRecorder() { }
        public GameObject ShowUI(string name, ShowUIType type) { return default; }
        public void ShowTip(string tip) { }
        public void DoChangeScene(string sceneName) { }

        public static void ShowAdAndVideo(int pageId, System.Action<bool, PushType, AdPlayResultCode, int> callback) { }
        public static void DoVideo(int videoId, NoneParamDelegate onSuccess, NoneParamDelegate onFail = null) { }
        public static void DoCharge(int iapPoint, bool flag, int pointId, int count, BoolParamDelagate callback) { }
        public static void SendPageLog(bool flag, string page, string action, string extra = "") { }
        public static void SendStartGameLog() { }
        public static void SendGameOverLog(bool isWin, int reviveNum, int a, int b, int battleTime) { }
    }
}
