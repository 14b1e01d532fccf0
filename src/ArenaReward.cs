using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class ArenaReward : MonoBehaviour
{
    public void Init(int lv, string gunName, Sprite gunSprite, Sprite bg, bool isCurrent) { }
    public void Init(int lv, int cash, int dia, Sprite bg, bool isCurrent) { }
}
