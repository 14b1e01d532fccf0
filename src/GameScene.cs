using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// The running level. It lives on its own object in the level scene, so it goes with the scene
    /// and GetGameScene is null again in the menus; its Update gives UIInGame the enemy radar.
    /// </summary>
    public class GameScene : MonoBehaviour
    {
        /// <summary>
        /// Told of every enemy death (the endless mode counts its waves with it).
        /// </summary>
        public System.Action<Enemy> OnEnemyKilled;

        protected LevelCtrl levelCtrl;
        protected Player player;
        protected BaseCameraScript gameCamera;
        protected EndlessModeCtrl endlessCtrl;
        protected List<Enemy> enemyList = new List<Enemy>();
        protected List<Vector2> enemyOffsets = new List<Vector2>();

        public PlayingState PlayingState { get; set; }
        public int EndLessTotalScore { get; set; }

        /// <summary>
        /// Starts the level: the player with the equipped guns, the camera, missions and dialogs, then
        /// the HUD, and for an endless level the endless mode's own control over it.
        /// </summary>
        public void Init()
        {
            levelCtrl = GameObject.Find("LevelCtrl").GetComponent<LevelCtrl>();
            player = new GameObject("Player").AddComponent<Player>();
            gameCamera = Camera.main.gameObject.AddComponent<BaseCameraScript>();
            PlayingState = PlayingState.GamePlaying;
            Singleton<MissionMgr>.Instance.Init();
            Singleton<DialogMgr>.Instance.Init();
            // Fading the headshot effect out hides it until the first headshot.
            ((UIInGame)Singleton<UIMgr>.Instance.ShowUI(UIPage.UIInGame)).ShotHeadFadeOut();
            if (Singleton<DynamicData>.Instance.gameMode == GameMode.ENDLESS)
            {
                endlessCtrl = new GameObject("EndlessModeCtrl").AddComponent<EndlessModeCtrl>();
                endlessCtrl.Init(this);
            }
        }

        public void Update()
        {
            UIInGame uiInGame = Singleton<UIMgr>.Instance.GetUI(UIPage.UIInGame) as UIInGame;
            if (uiInGame == null)
            {
                return;
            }
            // The radar takes each enemy's offset from the player on the ground plane (x, z).
            enemyOffsets.Clear();
            foreach (Enemy enemy in enemyList)
            {
                Vector3 offset = enemy.transform.position - player.transform.position;
                enemyOffsets.Add(new Vector2(offset.x, offset.z));
            }
            uiInGame.SetEnemyRadar(enemyOffsets);
        }

        public Player GetPlayer()
        {
            return player;
        }

        public BaseCameraScript GetCamera()
        {
            return gameCamera;
        }

        public LevelTarget GetLevelTarget()
        {
            return endlessCtrl != null ? LevelTarget.ENDLESS : levelCtrl.target;
        }

        public EndlessModeCtrl GetEndlessCtrl()
        {
            return endlessCtrl;
        }

        public void AddEnemy(Enemy enemy)
        {
            enemyList.Add(enemy);
        }

        public void RemoveEnemy(Enemy enemy)
        {
            enemyList.Remove(enemy);
        }

        /// <summary>
        /// The live enemy closest to the position, or null when there is none.
        /// </summary>
        public Enemy GetNearestEnemy(Vector3 position)
        {
            Enemy nearest = null;
            foreach (Enemy enemy in enemyList)
            {
                if (nearest == null || Vector3.Distance(enemy.transform.position, position) < Vector3.Distance(nearest.transform.position, position))
                {
                    nearest = enemy;
                }
            }
            return nearest;
        }

        public void StopAllEnemy()
        {
            foreach (Enemy enemy in enemyList)
            {
                enemy.enabled = false;
            }
        }

        /// <summary>
        /// A disabled player reads no input, so it neither shoots nor moves.
        /// </summary>
        public void EnablePlayer(bool enable)
        {
            player.enabled = enable;
        }

        public void DoRevive()
        {
            player.DoRevive();
        }

        public void ClearPlayerBuff()
        {
            player.SetBuff(BuffType.NONE);
        }

        public void ResetWaveScore()
        {
            endlessCtrl.ResetWaveScore();
        }
    }
}
