using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class WeaponConfig
    {
        public int price;
        public int uiSort;
        public WeaponAttrConfig damageConf;
        public WeaponAttrConfig attackRateConf;
        public WeaponAttrConfig accuracyConf;
        public WeaponAttrConfig reloadConf;
        public WeaponAttrConfig chargerConf;
    }
}
