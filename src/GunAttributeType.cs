/*
 * The five upgradable gun attributes, matching Weapon's five levels.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public enum GunAttributeType { Damage, Frequency, Accuracy, Reload, Charger }
}
