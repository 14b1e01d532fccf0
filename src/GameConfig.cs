/*
 * Load parses the GameConfig asset for the start values, then fills the rest from five more assets
 * under Resources/Data. Each of those is read as its own GameConfig, whose other fields are
 * ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// The game's data, read from the JSON text assets under Resources/Data.
    /// </summary>
    [Serializable]
    public class GameConfig
    {
        public int startCash;
        public int startDiamond;
        public string[] startWeapons;
        public float cameraSwingSpeed;
        public List<LevelCfg> levels;
        public List<WeaponConfig> weapons;
        public int[] rankScore;
        public string[] rankName;
        public int[] arenaCash;
        public int[] arenaDia;
        public string[] arenaGun;
        public int[] waveCash;
        public string[] waveDia;
        public string[] waveProbability;

        public static GameConfig Load()
        {
            GameConfig config = Read("GameConfig");
            // Only the named fields are copied from each extra parse, so an asset can hold just
            // its own fields; a missing asset makes Load fail when .text is read on the null that
            // Resources.Load returns.
            config.levels = Read("Levels").levels;
            config.weapons = Read("Weapons").weapons;
            GameConfig rank = Read("Rank");
            config.rankScore = rank.rankScore;
            config.rankName = rank.rankName;
            GameConfig arena = Read("ArenaRewards");
            config.arenaCash = arena.arenaCash;
            config.arenaDia = arena.arenaDia;
            config.arenaGun = arena.arenaGun;
            GameConfig waves = Read("ArenaRewardsInGame");
            config.waveCash = waves.waveCash;
            config.waveDia = waves.waveDia;
            config.waveProbability = waves.waveProbability;
            return config;
        }

        private static GameConfig Read(string file)
        {
            return JsonUtility.FromJson<GameConfig>(Resources.Load<TextAsset>("Data/" + file).text);
        }

        public LevelCfg GetLevelCfg(int levelId)
        {
            // Gives the first level in list order with that id; when none matches, List.Find gives
            // the type's default.
            return levels.Find(l => l.id == levelId);
        }
    }
}
