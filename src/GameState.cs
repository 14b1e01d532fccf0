using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// The player's saved state: money, level progress, guns and the endless mode records.
    /// GameApp saves it as JSON; the config part is bound again by Init after loading.
    /// </summary>
    [Serializable]
    public class GameState
    {
        [SerializeField]
        private int cash;
        [SerializeField]
        private int diamond;
        [SerializeField]
        private int[] levelStates = new int[0];
        [SerializeField]
        private List<Weapon> weapons = new List<Weapon>();
        [SerializeField]
        private int[] rectToWeaponMap = new int[] { 0, -1 };

        [NonSerialized]
        public int needGot;
        [NonSerialized]
        public int[] ShopGot = new int[] { 120, 330, 690, 120000, 330000 };
        [NonSerialized]
        public float[] ShopPrice = new float[] { 6, 15, 30, 6, 15 };
        public int lotteryTimes;
        public float cameraSwingSpeed;
        public int endlessModeCompleteWave;
        public int endlessModeGotWave;
        public int endlessModeScore;

        private GameConfig config;
        private List<RankInfo> rankInfos;
        private NoneParamDelegate cashListeners;
        private NoneParamDelegate diaListeners;

        public int Cash { get { return cash; } }
        public int Diamond { get { return diamond; } }
        public int LevelNum { get { return GetMaxLevelID(); } }

        /// <summary>
        /// Binds the state to the config: a first run takes the config's defaults, a loaded save
        /// keeps its progress and gets the guns added to the data since.
        /// </summary>
        public void Init(GameConfig conf, bool firstRun)
        {
            config = conf;
            int[] states = new int[config.levels.FindAll(l => l.id < 1000).Count];
            Array.Copy(levelStates, states, Mathf.Min(levelStates.Length, states.Length));
            levelStates = states;

            List<Weapon> saved = weapons;
            weapons = new List<Weapon>();
            foreach (WeaponConfig wc in config.weapons)
            {
                Weapon w = saved.Find(a => a.Name == wc.name);
                if (w == null)
                {
                    w = new Weapon();
                }
                w.Init(wc);
                weapons.Add(w);
            }

            if (firstRun)
            {
                cash = config.startCash;
                diamond = config.startDiamond;
                cameraSwingSpeed = config.cameraSwingSpeed;
                levelStates[0] = 1;
                for (int i = 0; i < rectToWeaponMap.Length; i++)
                {
                    Weapon w = GetWeaponByName(config.startWeapons[i]);
                    w.Exist = WeaponExistState.Owned;
                    rectToWeaponMap[i] = weapons.IndexOf(w);
                }
            }

            foreach (LevelCfg cfg in config.levels)
            {
                cfg.state = cfg.id <= levelStates.Length ? levelStates[cfg.id - 1] : 1;
            }
        }

        public void RegisterCashNum(NoneParamDelegate cb) { cashListeners += cb; }
        public void RemoveCashNum(NoneParamDelegate cb) { cashListeners -= cb; }
        public void RegisterDiaNum(NoneParamDelegate cb) { diaListeners += cb; }
        public void RemoveDiaNum(NoneParamDelegate cb) { diaListeners -= cb; }

        /// <summary>
        /// Adds a signed amount of cash; a spend beyond the cash held is refused.
        /// </summary>
        public bool Alert_cash(int num)
        {
            return AlertMoney(ref cash, num, DailyTask.CONSUME_CASH, cashListeners);
        }

        /// <summary>
        /// Adds a signed amount of diamonds; a spend beyond the diamonds held is refused.
        /// </summary>
        public bool Alert_diamond(int num)
        {
            return AlertMoney(ref diamond, num, DailyTask.CONSUME_DIA, diaListeners);
        }

        /// <summary>
        /// A spend counts towards its daily task; the listeners hear of every change.
        /// </summary>
        private bool AlertMoney(ref int money, int num, DailyTask consumeTask, NoneParamDelegate listeners)
        {
            if (money + num < 0)
            {
                return false;
            }
            money += num;
            if (num < 0)
            {
                DailyTaskMgr.Instance.AddDailyTaskNum(consumeTask, -num);
            }
            if (listeners != null)
            {
                listeners();
            }
            return true;
        }

        /// <summary>
        /// The highest unlocked level.
        /// </summary>
        public int GetMaxLevelID()
        {
            return Array.FindLastIndex(levelStates, s => s != 0) + 1;
        }

        public LevelCfg GetLevelData(int levelId)
        {
            return config.GetLevelCfg(levelId);
        }

        public void CompleteLevel(int levelId)
        {
            SetLevelState(levelId, 2);
        }

        /// <summary>
        /// Unlocking levels 4, 6 and 8 opens the REWARD, DEFEND and ENDLESS modes: their
        /// PlayerPrefs flag (the mode's name) is set for the mode page to announce.
        /// </summary>
        public void UnlockLevel(int levelId)
        {
            if (levelId < 1 || levelId > levelStates.Length || levelStates[levelId - 1] != 0)
            {
                return;
            }
            SetLevelState(levelId, 1);
            string mode = levelId == 4 ? GameMode.REWARD.ToString() : levelId == 6 ? GameMode.DEFEND.ToString() : levelId == 8 ? GameMode.ENDLESS.ToString() : null;
            if (mode != null)
            {
                PlayerPrefs.SetInt(mode, 1);
                PlayerPrefs.Save();
            }
        }

        private void SetLevelState(int levelId, int state)
        {
            if (levelId < 1 || levelId > levelStates.Length)
            {
                return;
            }
            levelStates[levelId - 1] = state;
            config.GetLevelCfg(levelId).state = state;
        }

        public int GetCompleteLevelNum()
        {
            return Array.FindAll(levelStates, s => s == 2).Length;
        }

        public List<Weapon> GetWeapons()
        {
            return weapons;
        }

        public Weapon GetWeaponByName(string name)
        {
            return weapons.Find(w => w.Name == name);
        }

        /// <summary>
        /// The two equipped slots as indexes into GetWeapons(); -1 is an empty slot.
        /// </summary>
        public int[] GetRectToWeaponMap()
        {
            return rectToWeaponMap;
        }

        /// <summary>
        /// Pays the cash price and raises the attribute given an increment; false when the cash
        /// is short.
        /// </summary>
        public bool UpgradeWeapon(Weapon w, float damage, float attackRate, float accuracy, float reload, int charger, int price)
        {
            if (!Alert_cash(-price))
            {
                return false;
            }
            w.Upgrade(damage, attackRate, accuracy, reload, charger);
            return true;
        }

        /// <summary>
        /// 1 for a score above the whole table; Count + 1 below it.
        /// </summary>
        public int SeekMyRank(int score)
        {
            return GetAllRankInfo().FindAll(r => r.score > score).Count + 1;
        }

        /// <summary>
        /// The rank table, ascending by score.
        /// </summary>
        public List<RankInfo> GetAllRankInfo()
        {
            if (rankInfos == null)
            {
                rankInfos = new List<RankInfo>();
                for (int i = 0; i < config.rankScore.Length; i++)
                {
                    rankInfos.Add(new RankInfo(config.rankScore[i], config.rankName[i]));
                }
            }
            return rankInfos;
        }

        /// <summary>
        /// The reward for reaching endless level lv; levels past the table get its last row.
        /// </summary>
        public ArenaRewardInfo GetArenaRewardInfo(int lv)
        {
            int i = Mathf.Clamp(lv - 1, 0, config.arenaCash.Length - 1);
            ArenaRewardInfo info = new ArenaRewardInfo();
            info.lv = lv;
            info.cash = config.arenaCash[i];
            info.dia = config.arenaDia[i];
            info.gunName = config.arenaGun[i];
            return info;
        }

        /// <summary>
        /// The reward of an endless wave; waves past the table get its last row.
        /// </summary>
        public ArenaRewardInGame GetArenaRewardInGame(int wave)
        {
            int i = Mathf.Clamp(wave - 1, 0, config.waveCash.Length - 1);
            ArenaRewardInGame reward = new ArenaRewardInGame();
            reward.lv = wave;
            reward.cash = config.waveCash[i];
            reward.dia = config.waveDia[i];
            reward.probability = config.waveProbability[i];
            return reward;
        }
    }
}
