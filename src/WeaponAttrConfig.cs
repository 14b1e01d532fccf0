using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class WeaponAttrConfig
    {
        public float baseData;
        public float upFactor;
    }
}
