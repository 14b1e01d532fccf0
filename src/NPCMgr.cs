using UnityEngine;

/// <summary>
/// Starts each new mission and tells the scene's NPCs about it.
/// </summary>
public class NPCMgr : Singleton<NPCMgr>
{
    public void ChangeNpcMission(MissionInfo mission)
    {
        mission.DoStart();
        foreach (NPCBase npc in FindObjectsOfType<NPCBase>())
        {
            npc.SetMission(mission);
        }
    }
}
