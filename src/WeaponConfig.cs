using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// A gun's data. price > 0 is paid in cash, price < 0 in diamonds; 0 is sold by charge only.
    /// </summary>
    [Serializable]
    public class WeaponConfig
    {
        public string name;
        public WeaponType type;
        public int price;
        public int uiSort;
        public WeaponAttrConfig damageConf;
        public WeaponAttrConfig attackRateConf;
        public WeaponAttrConfig accuracyConf;
        public WeaponAttrConfig reloadConf;
        public WeaponAttrConfig chargerConf;
    }
}
