using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scene NPC. When the player reaches it, it shows its dialog for the current mission if it
/// takes that mission, or completes it once the mission is completed. After DoActive it follows
/// the player to convoyTarget and reports the convoy there.
/// </summary>
public class NPCBase : MonoBehaviour
{
    public int npcId;
    public List<Dialog> missionDialogs = new List<Dialog>();
    public float talkDistance = 2f;
    public Transform convoyTarget;
    public float moveSpeed = 3f;
    public float followDistance = 1.5f;

    protected MissionInfo curMission;
    protected GameObject player;
    protected bool playerNear;
    protected int convoyMission = -1;

    private void Start()
    {
        SetMission(Singleton<MissionMgr>.Instance.curMission);
    }

    public void SetMission(MissionInfo mission)
    {
        curMission = mission;
    }

    public void DoActive()
    {
        if (convoyTarget != null && curMission != null)
        {
            convoyMission = curMission.id;
        }
    }

    private void Update()
    {
        if (player == null)
        {
            player = GameObject.Find("Player");
            if (player == null) return;
        }

        if (convoyMission != -1)
        {
            DoConvoy();
            return;
        }

        // The dialog shows when the player comes within talkDistance, not while they stay there.
        bool near = Vector3.Distance(transform.position, player.transform.position) <= talkDistance;
        if (near && !playerNear)
        {
            Dialog dialog = GetMissionDialog();
            if (dialog != null)
            {
                Singleton<DialogMgr>.Instance.ShowDialog(dialog, this);
            }
        }
        playerNear = near;
    }

    /// <summary>
    /// The taking dialog is the first one tied to the mission, the completing dialog the last one.
    /// </summary>
    private Dialog GetMissionDialog()
    {
        if (curMission == null) return null;
        bool completed = curMission.Mstate == MissionState.Completed;
        if ((completed ? curMission.cplMissionNpc : curMission.takeMissionNpc) != npcId) return null;

        Dialog found = null;
        foreach (Dialog dialog in missionDialogs)
        {
            if (dialog.relatedMission == curMission.id)
            {
                found = dialog;
                if (!completed) break;
            }
        }
        return found;
    }

    private void DoConvoy()
    {
        Vector3 target = player.transform.position;
        if (Vector3.Distance(transform.position, target) > followDistance)
        {
            transform.position = Vector3.MoveTowards(transform.position, target, moveSpeed * Time.deltaTime);
        }

        if (Vector3.Distance(transform.position, convoyTarget.position) <= talkDistance)
        {
            int id = convoyMission;
            convoyMission = -1;
            Singleton<MissionMgr>.Instance.SetConvoyNpcOver(id);
        }
    }
}
