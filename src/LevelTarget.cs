/*
 * Goal kinds a level can have, passed through SetLevelType.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public enum LevelTarget { CLEAR_LEVEL, KILL_ENEMY, HEADSHOT, KILL_BOSS, SURVIVOR, DEFEND, ENDLESS }
}
