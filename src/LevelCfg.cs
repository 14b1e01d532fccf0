using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class LevelCfg
    {
        public int reward;
        public int needFight;
        public string desc;
        public string recommend;
        public int state;
        public string mission;
    }
}
