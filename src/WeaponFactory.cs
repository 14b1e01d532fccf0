using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class WeaponFactory
    {
        public static WeaponFactory GetInstance() { return default; }
        public GameObject CreateWeaponModel(string name, Vector3 position, Quaternion rotation) { return default; }
    }
}
