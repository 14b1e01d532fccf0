using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class NPCMgr : Singleton<NPCMgr>
{
    public void ChangeNpcMission(MissionInfo mission) { }
}
