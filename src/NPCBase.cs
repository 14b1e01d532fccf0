using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class NPCBase : MonoBehaviour
{
    public List<Dialog> missionDialogs;
    public void DoActive() { }
}
