/*
 * Drives the endless arena from the EndlessWaves table. Init places four spawn doors and starts
 * wave 1, and StartNextWave plays the wave tip and the count. The HUD then calls
 * DoStartSpawnEnemy, which starts the wave timer and a fresh EnemySpawnTrigger. Update runs the
 * timer down to Fail, while scene kill events count the wave's enemies down to WaveClear, whose
 * account page calls StartNextWave back. waveRunning gates both the timer and the kill count
 * between waves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// Runs an endless level wave after wave: the 3-2-1-START count, the wave's enemies against its
    /// time, the wave account, and a lucky box buff every luckyBoxKills kills.
    /// </summary>
    public class EndlessModeCtrl : MonoBehaviour
    {
        [Serializable]
        public class WaveInfo
        {
            public int time;
            public int score;
            public List<EnemySpawn> enemys;
        }

        [Serializable]
        public class WaveTable
        {
            public List<WaveInfo> waves;
            public int growNum;
            public int luckyBoxKills;
            public float doorDistance;
        }

        private const float buffLastTime = 30f;

        protected GameScene gameScene;
        protected UIEndlessMode ui;
        protected WaveTable table;
        protected WaveInfo wave;
        /// <summary>
        /// 1-based: StartNextWave raises it before GetWave, so the first wave is 1.
        /// </summary>
        protected int waveIndex;
        protected int waveScore;
        protected int enemyLeft;
        /// <summary>
        /// Kills over the whole run, never reset between waves.
        /// </summary>
        protected int killNum;
        protected float waveTime;
        protected bool waveRunning;
        /// <summary>
        /// Seconds left on the current buff; above zero means a buff is running, and then no new
        /// box opens.
        /// </summary>
        protected float buffTime;
        protected EnemySpawnTrigger spawner;
        protected List<Transform> doors = new List<Transform>();

        public void Init(GameScene scene)
        {
            gameScene = scene;
            table = JsonUtility.FromJson<WaveTable>(Resources.Load<TextAsset>("Data/EndlessWaves").text);
            gameScene.OnEnemyKilled += OnEnemyKilled;
            ui = (UIEndlessMode)Singleton<UIMgr>.Instance.ShowUI(UIPage.UIEndlessMode);
            ui.SetSceneCtrl(this);
            for (int i = 0; i < 4; i++)
            {
                Transform door = new GameObject("Door" + i).transform;
                door.SetParent(transform);
                // Door i sits doorDistance from the world origin at i times 90 degrees: with 20,
                // the doors are at (0,0,20), (20,0,0), (0,0,-20) and (-20,0,0).
                door.position = Quaternion.Euler(0, i * 90, 0) * Vector3.forward * table.doorDistance;
                doors.Add(door);
            }
            ResetWaveScore();
            StartNextWave();
        }

        private void OnDestroy()
        {
            if (gameScene != null)
            {
                gameScene.OnEnemyKilled -= OnEnemyKilled;
            }
        }

        /// <summary>
        /// Waves past the table repeat its last wave with growNum more of its first enemies each.
        /// </summary>
        private WaveInfo GetWave(int index)
        {
            // Example with 5 table waves and growNum 3: wave 4 gives extra 0 and waves[3]; wave 7
            // gives extra 2, reads waves[4] and adds 6 to its first enemy entry. The index must be
            // 1 or more.
            int extra = Mathf.Max(index - table.waves.Count, 0);
            WaveInfo info = table.waves[index - 1 - extra];
            if (extra == 0)
            {
                return info;
            }
            // The JsonUtility round trip builds new objects, so the growth lands on a copy and the
            // table's last wave keeps its count.
            WaveInfo grown = JsonUtility.FromJson<WaveInfo>(JsonUtility.ToJson(info));
            grown.enemys[0].count += extra * table.growNum;
            return grown;
        }

        private int GetEnemyNum(WaveInfo info)
        {
            int num = 0;
            foreach (EnemySpawn spawn in info.enemys)
            {
                num += spawn.count;
            }
            return num;
        }

        public void StartNextWave()
        {
            waveIndex++;
            wave = GetWave(waveIndex);
            ui.SetEnemyNum(GetEnemyNum(wave));
            ui.SetCountTime(wave.time);
            StartCoroutine(CountIn());
        }

        private IEnumerator CountIn()
        {
            ui.DoTipInAnimation(waveIndex);
            yield return new WaitForSeconds(2f);
            ui.DoTipOutAnimation();
            // 3, 2, 1 and START a second apart; at START the HUD calls DoStartSpawnEnemy.
            for (int i = 0; i < 4; i++)
            {
                ui.DoCount();
                yield return new WaitForSeconds(1f);
            }
        }

        /// <summary>
        /// The wave's enemies come through an EnemySpawnTrigger from the four doors around the arena.
        /// </summary>
        public void DoStartSpawnEnemy()
        {
            enemyLeft = GetEnemyNum(wave);
            waveTime = wave.time;
            waveRunning = true;
            ui.SetEnemyNum(enemyLeft);
            spawner = new GameObject("Wave" + waveIndex).AddComponent<EnemySpawnTrigger>();
            spawner.transform.SetParent(transform);
            spawner.id = -1;
            spawner.relatedDoors = doors;
            spawner.relatedGrave = doors[0];
            spawner.enemySpawns = wave.enemys;
            spawner.waveStartTrigger = new List<GameObject>();
            spawner.waveEndTrigger = new List<GameObject>();
            spawner.DoCreateEnemy();
        }

        private void Update()
        {
            UpdateBuff();
            // UpdateBuff runs before this guard, so the buff clock keeps going between waves.
            if (!waveRunning || gameScene.PlayingState != PlayingState.GamePlaying)
            {
                return;
            }
            waveTime -= Time.deltaTime;
            // Shown rounded up and never below 0: 4.2 s left shows 5.
            ui.SetCountTime(Mathf.CeilToInt(Mathf.Max(waveTime, 0)));
            if (waveTime <= 0)
            {
                Fail();
            }
        }

        private void OnEnemyKilled(Enemy enemy)
        {
            if (!waveRunning)
            {
                return;
            }
            enemyLeft--;
            killNum++;
            waveScore += wave.score;
            ui.SetEnemyNum(enemyLeft);
            ui.AddWaveScore(wave.score);
            // The last kill clears the wave and opens no box. Otherwise, with luckyBoxKills 10,
            // kills 10, 20 and 30 of the run open a box when no buff is running. luckyBoxKills
            // must be above zero, as the modulo throws on zero.
            if (enemyLeft == 0)
            {
                WaveClear();
            }
            else if (killNum % table.luckyBoxKills == 0 && buffTime <= 0)
            {
                OpenLuckyBox();
            }
        }

        private void WaveClear()
        {
            waveRunning = false;
            // DoStartSpawnEnemy builds a new spawner each wave, so the old one is removed here.
            Destroy(spawner.gameObject);
            ui.HideCountTime();
            UIEndlessAccount account = (UIEndlessAccount)Singleton<UIMgr>.Instance.ShowUI(UIPage.UIEndlessAccount, 1, waveScore, waveIndex);
            account.SetAccountResultBtnCallback(StartNextWave);
        }

        /// <summary>
        /// Ends the run: the wave's time ran out or the revive countdown did.
        /// </summary>
        public void Fail()
        {
            // An open account page means a wave just cleared or the run already ended, so no
            // second result is shown.
            if (Singleton<UIMgr>.Instance.GetUI(UIPage.UIEndlessAccount) != null)
            {
                return;
            }
            waveRunning = false;
            StopAllCoroutines();
            if (spawner != null)
            {
                spawner.StopAllCoroutines();
            }
            gameScene.StopAllEnemy();
            ui.HideCountTime();
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIEndlessAccount, 0, waveScore, waveIndex);
        }

        public void ResetWaveScore()
        {
            waveScore = 0;
            ui.ResetWaveAddScore();
        }

        private void OpenLuckyBox()
        {
            // Integer Random.Range excludes its upper bound, so it draws from 1 up to the number
            // of BuffType values minus one, and never 0.
            BuffType buff = (BuffType)UnityEngine.Random.Range(1, Enum.GetValues(typeof(BuffType)).Length);
            ui.DoTipLuckyBox();
            gameScene.GetPlayer().SetBuff(buff);
            ui.SetBuffEnable(true, buff);
            buffTime = buffLastTime;
            ui.SetBuffLastTime(buffTime);
        }

        /// <summary>
        /// The buff runs 30 s; it also ends when something else clears it (the wave account).
        /// </summary>
        private void UpdateBuff()
        {
            if (buffTime <= 0)
            {
                return;
            }
            // If the player's buff is already NONE, the time left drops straight to 0 and the buff
            // is ended below.
            buffTime = gameScene.GetPlayer().Buff == BuffType.NONE ? 0 : buffTime - Time.deltaTime;
            ui.SetBuffLastTime(Mathf.Max(buffTime, 0));
            if (buffTime <= 0)
            {
                buffTime = 0;
                gameScene.ClearPlayerBuff();
                ui.SetBuffEnable(false);
            }
        }
    }
}
