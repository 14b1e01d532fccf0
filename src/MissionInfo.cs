/*
 * Mission data and per-mission state changes. MissionInfos holds the serialized list and turns it
 * into an id-keyed dictionary for MissionMgr. MissionInfo carries goals (an item, a trigger or an
 * enemy type, plus a counter), scene links and a rewards string of id_count pairs. DoStart and
 * DoComplete set its state, and DoComplete may call back into MissionMgr to return to a scene or
 * advance to the next mission.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class MissionInfos : MonoBehaviour
{
    public List<MissionInfo> allMissions = new List<MissionInfo>();

    /// <summary>
    /// 整理完读出的数据，生成任务id和任务的键值对
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, MissionInfo> GetAllMissions()
    {
        // Returns null rather than an empty dictionary when there are no missions; a duplicate id
        // makes Add throw.
        if (allMissions.Count == 0)
        {
            return null;
        }
        Dictionary<int, MissionInfo> missions = new Dictionary<int, MissionInfo>();
        foreach (var info in allMissions)
        {
            missions.Add(info.id, info);
        }
        return missions;
    }
}

[System.Serializable]
public class MissionInfo
{
    public int id;
    public string title;
    public string desc;
    public int relatedNum;//取物品时责相关物品数量，杀怪时表示剩余怪物数量，会改变
    public string relatedScene;//触发改变场景
    public string rewards;//发奖励信息index_num,index_num

    public bool autoFinish;//对话结束后表示被动完成，杀怪或者取物品时表示完成后不返回
    public string backScene;//按时任务完成返回的场景
    public string sceneObjects;//相关场景中的激活物体列表 * 表示全部显示 id1,id2,id3

    /// <summary>
    /// Changed only through DoStart and DoComplete and read through Mstate.
    /// </summary>
    protected MissionState mState;

    /// <summary>
    /// -1 and E_NONE mean the mission has no goal of that kind, and MissionMgr checks for them
    /// before matching.
    /// </summary>
    public int relatedItemId=-1;
    public int relatedTriggerID=-1;
    public EnemyType relatedEnemyType=EnemyType.E_NONE;

    public bool isMain=true;
    public int nextMission=-1;

    public float limitTime=-1;//限时任务

    //触发医生的接受
    public int takeMissionNpc = -1;
    //触发医生的完成
    public int cplMissionNpc = -1;

    public MissionState Mstate { get { return mState; } }

    public void DoStart()
    {
        this.mState = MissionState.OnGoing;
    }

    public void DoComplete()
    {
        this.mState = MissionState.Completed;

        // The back scene name is read when the return coroutine starts, so advancing the mission
        // right after does not change which scene is loaded.
        if (backScene != string.Empty)
        {
            Singleton<MissionMgr>.Instance.DoChangeSceneBack();
        }

        if(autoFinish)
        {
            Singleton<MissionMgr>.Instance.DoChangeMission();
        }
    }

    /// <summary>
    /// 提交相关奖励到玩家身上
    /// </summary>
    public void SubmitMission()
    {
        // Only builds and shows a tip; "100_2,101_1" gives "获得物品:ID=100,数量=2ID=101,数量=1", with no
        // separator between entries.
        if (rewards == string.Empty)
        {
            Debug.LogError("任务" + id + "没有配置奖励数据");
            return;
        }
        string[] prizes = rewards.Split(',');
        string tip = "获得物品:";
        foreach (var prize in prizes)
        {
            string[] pArr = prize.Split('_');
            tip += "ID=" + pArr[0] + ",数量=" + pArr[1];
        }
        GameApp.GetInstance().ShowTip(tip);
    }

    public Dictionary<int, int> GetRewards()
    {
        Dictionary<int, int> prizes = new Dictionary<int, int>();
        if (rewards == string.Empty)
        {
            return prizes;
        }

        string[] prizeGet = rewards.Split(',');
        foreach (var prize in prizeGet)
        {
            string[] pArr = prize.Split('_');
            // Each entry must be "id_count" with integer parts, otherwise int.Parse throws, and a
            // repeated id makes Add throw; "5_2,7_1" yields {5: 2, 7: 1}.
            prizes.Add(int.Parse(pArr[0]), int.Parse(pArr[1]));
        }
        return prizes;
    }
    
}
