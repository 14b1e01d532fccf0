/*
 * Gun classes, read from each WeaponConfig by Weapon.GetWeaponType.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public enum WeaponType { AssaultRifle, HandGun, ShotGun }
}
