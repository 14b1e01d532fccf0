using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class GameState
    {
        public int Cash { get { return default; } }
        public int Diamond { get { return default; } }
        public int needGot;
        public int[] ShopGot;
        public float[] ShopPrice;
        public int lotteryTimes;
        public float cameraSwingSpeed;
        public int endlessModeCompleteWave;
        public int endlessModeGotWave;
        public int endlessModeScore;
        public int LevelNum { get { return default; } }

        public void RegisterCashNum(NoneParamDelegate cb) { }
        public void RemoveCashNum(NoneParamDelegate cb) { }
        public void RegisterDiaNum(NoneParamDelegate cb) { }
        public void RemoveDiaNum(NoneParamDelegate cb) { }
        public bool Alert_cash(int num) { return default; }
        public bool Alert_diamond(int num) { return default; }
        public int GetMaxLevelID() { return default; }
        public LevelCfg GetLevelData(int levelId) { return default; }
        public void CompleteLevel(int levelId) { }
        public void UnlockLevel(int levelId) { }
        public int GetCompleteLevelNum() { return default; }
        public List<Weapon> GetWeapons() { return default; }
        public Weapon GetWeaponByName(string name) { return default; }
        public int[] GetRectToWeaponMap() { return default; }
        public bool UpgradeWeapon(Weapon w, float damage, float attackRate, float accuracy, float reload, int charger, int price) { return default; }
        public int SeekMyRank(int score) { return default; }
        public List<RankInfo> GetAllRankInfo() { return default; }
        public ArenaRewardInfo GetArenaRewardInfo(int lv) { return default; }
        public ArenaRewardInGame GetArenaRewardInGame(int wave) { return default; }
    }
}
