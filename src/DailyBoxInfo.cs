using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class DailyBoxInfo : MonoBehaviour
{
    public void Init(int cash, int dia, int index, bool isGot) { }
}
