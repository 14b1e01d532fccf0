/*
 * A lazily created singleton that owns the loaded GameConfig, the player's GameState and the
 * current GameScene, and wraps the GMGSDK calls for ads, videos, purchases and logs.
 * InitConfigDataAndGameRecorder must run before GetGameState or GetGameConfig return anything but
 * null, and CreateScene must run before GetGameScene does. Save writes the state as JSON plus the
 * teach flag, has DailyTaskMgr save its record, then flushes PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// The game's entry point for the config, the saved state, the current level's scene and the
    /// SDK (ads, videos, charges, logs).
    /// </summary>
    public class GameApp
    {
        private const string GameStateKey = "GameState";
        private const string TeachFinishedKey = "TeachFinished";

        protected static GameApp instance;

        protected GameConfig gameConfig;
        protected GameState gameState;
        protected GameScene gameScene;

        public static GameApp GetInstance()
        {
            if (instance == null)
            {
                instance = new GameApp();
            }
            return instance;
        }

        public GameState GetGameState()
        {
            return gameState;
        }

        public GameScene GetGameScene()
        {
            return gameScene;
        }

        public void CreateScene()
        {
            gameScene = new GameObject("GameScene").AddComponent<GameScene>();
            gameScene.Init();
        }

        public GameConfig GetGameConfig()
        {
            return gameConfig;
        }

        /// <summary>
        /// Loads the config and the save; without a save the state starts from the config.
        /// </summary>
        public void InitConfigDataAndGameRecorder()
        {
            gameConfig = GameConfig.Load();
            bool firstRun = !PlayerPrefs.HasKey(GameStateKey);
            gameState = firstRun ? new GameState() : JsonUtility.FromJson<GameState>(PlayerPrefs.GetString(GameStateKey));
            gameState.Init(gameConfig, firstRun);
            // The teach flag lives under its own key as 1 or 0, outside the GameState JSON, and
            // Save writes it back the same way.
            Singleton<DynamicData>.Instance.teachFinished = PlayerPrefs.GetInt(TeachFinishedKey, 0) == 1;
            Singleton<SoundManager>.Instance.SetMusic();
        }

        public void Save()
        {
            PlayerPrefs.SetString(GameStateKey, JsonUtility.ToJson(gameState));
            PlayerPrefs.SetInt(TeachFinishedKey, Singleton<DynamicData>.Instance.teachFinished ? 1 : 0);
            Singleton<DailyTaskMgr>.Instance.SaveDailyTaskRecorder();
            // PlayerPrefs.Save writes to disk now; without it, the Set calls above could be lost
            // if the app is killed before Unity saves them on quit.
            PlayerPrefs.Save();
        }

        /// <summary>
        /// Instantiates the view UI/name under the Canvas, as UIMgr does with its pages.
        /// </summary>
        public GameObject ShowUI(string name, ShowUIType type)
        {
            GameObject g = Object.Instantiate(Resources.Load<GameObject>("UI/" + name));
            g.transform.parent = GameObject.Find("Canvas").transform;
            // Keeps the prefab's own z. With a zero anchoredPosition and sizeDelta, the rect
            // matches its anchor box, so a prefab with stretch anchors fills the Canvas.
            g.transform.localPosition = new Vector3(0, 0, g.transform.position.z);
            g.transform.localScale = Vector3.one;
            g.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
            g.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
            return g;
        }

        public void ShowTip(string tip)
        {
            UIShowTip ui = (UIShowTip)Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, 0, (int)TipType.Msg);
            ui.InitTipMsg(tip);
        }

        public void DoChangeScene(string sceneName)
        {
            Singleton<DynamicData>.Instance.targetScene = sceneName;
            // Always loads the scene named loading; the real target goes through
            // DynamicData.targetScene.
            Application.LoadLevel("loading");
        }

        public static void ShowAdAndVideo(int pageId, System.Action<bool, PushType, AdPlayResultCode, int> callback)
        {
            GMGSDK.GMGSDK.ShowAd(pageId, callback);
        }

        public static void DoVideo(int videoId, NoneParamDelegate onSuccess, NoneParamDelegate onFail = null)
        {
            // onSuccess runs only on a true result; onFail is optional, and a false result without
            // it is dropped.
            GMGSDK.GMGSDK.ShowVideo(videoId, delegate(bool result)
            {
                if (result)
                {
                    onSuccess();
                }
                else if (onFail != null)
                {
                    onFail();
                }
            });
        }

        public static void DoCharge(int iapPoint, bool flag, int pointId, int count, BoolParamDelagate callback)
        {
            GMGSDK.GMGSDK.Charge(iapPoint, flag, pointId, count, delegate(bool result) { callback(result); });
        }

        public static void SendPageLog(bool flag, string page, string action, string extra = "")
        {
            // flag picks the prefix, page for true and click for false; an empty extra still
            // leaves a trailing space, so SendPageLog(true, "Shop", "open") sends "page Shop open
            // ".
            GMGSDK.GMGSDK.SendLog((flag ? "page " : "click ") + page + " " + action + " " + extra);
        }

        public static void SendStartGameLog()
        {
            GMGSDK.GMGSDK.SendLog("start game");
        }

        public static void SendGameOverLog(bool isWin, int reviveNum, int a, int b, int battleTime)
        {
            // a and b go into the line unlabeled between revive and time, for example "game over
            // win=False revive=2 3 7 time=90".
            GMGSDK.GMGSDK.SendLog("game over win=" + isWin + " revive=" + reviveNum + " " + a + " " + b + " time=" + battleTime);
        }
    }
}
