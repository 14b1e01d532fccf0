/*
 * Kinds of enemy; Enemy counts an E_TANK kill as a boss kill.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// E_NONE is zero, so an unset EnemyType reads as E_NONE.
    /// </summary>
    public enum EnemyType { E_NONE, E_ZOMBIE, E_NURSE, E_BOOMER, E_SWAT, E_HUNTER, E_TANK }
}
