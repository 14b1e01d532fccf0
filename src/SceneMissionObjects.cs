using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class SceneMissionObjects : MonoBehaviour
{
    public void SetMissionObjectVisiable(string objects) { }
}
