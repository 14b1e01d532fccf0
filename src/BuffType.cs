using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// Lucky box buffs of the endless mode; the value indexes UIEndlessMode's icons, names and buffAudio.
    /// POWER doubles the weapon's damage, ARMOR halves the damage the player takes.
    /// </summary>
    public enum BuffType
    {
        NONE,
        POWER,
        ARMOR,
    }
}
