using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class GameConfig
    {
        public LevelCfg GetLevelCfg(int levelId) { return default; }
    }
}
