using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// One upgradable attribute of a gun: its value at level 0, the share of it that each level
    /// adds, and one upgrade price per level (so the max level is the number of prices).
    /// </summary>
    [Serializable]
    public class WeaponAttrConfig
    {
        public float baseData;
        public float upFactor;
        public int[] prices;

        public int MaxLevel
        {
            get { return prices.Length; }
        }

        public float GetValue(int level)
        {
            return baseData + level * baseData * upFactor;
        }

        public int GetPrice(int level)
        {
            return prices[Mathf.Min(level, prices.Length - 1)];
        }
    }
}
