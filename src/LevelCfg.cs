using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// A level's data; state is the player's (0 locked, 1 unlocked, 2 completed) and comes from
    /// the save.
    /// </summary>
    [Serializable]
    public class LevelCfg
    {
        public int id;
        public int reward;
        public int needFight;
        public string desc;
        public string recommend;
        public int state;
        public string mission;
    }
}
