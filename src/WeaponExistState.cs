/*
 * Whether the player owns a gun; NotOwned is the default 0, so a new Weapon starts unowned.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public enum WeaponExistState { NotOwned, Owned }
}
