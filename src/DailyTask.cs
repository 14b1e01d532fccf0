/*
 * Kinds of daily task the game counts, from levels to headshots.
 */
using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public enum DailyTask
{
    NORMAL_LEVEL, REWARD_LEVEL, DEFEND_LEVEL, ENDLESS_LEVEL, LOTTERY, SHARE_GAME,
    UPGRADE_GUN, BUY_GUN, CONSUME_CASH, CONSUME_DIA, KILL_ZOMBIE, HEADSHOT,
}
