using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class SideTipPanel : MonoBehaviour
{
    public void SetTipContent(Dialog dialog) { }
}
