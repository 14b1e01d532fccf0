/*
 * Owns the current mission and moves it forward. Init loads MissionInfos from Resources once and
 * resumes from the id saved in PlayerPrefs; it must run before any hook, since every hook reads
 * curMission. The enemy, item, trigger and escort hooks compare each event with the current
 * mission's goal fields and call DoComplete on a match. Advancing goes through DoSubmitMission,
 * which shows rewards, follows nextMission, updates NPCs and saves the new id. After each level
 * load, the mission's scene objects are shown if the loaded scene is its related scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Zombie3D;

public class MissionMgr : Singleton<MissionMgr>
{
    private bool hasInit;
    /// <summary>
    /// Init starts from the saved id, else from this one, so the mission data must contain id 1.
    /// </summary>
    private int curMissionId = 1;
    public MissionInfo curMission;
    private Dictionary<int, MissionInfo> allMissions;

    private const string recorderKey = "missionRecorderKey";

    private void Awake()
    {
    }

    public void Init()
    {
        // Later calls return at once, so the saved id is read only once.
        if (hasInit) return;

        allMissions = Resources.Load<GameObject>("MissionInfos").GetComponent<MissionInfos>().GetAllMissions();
        curMissionId = PlayerPrefs.GetInt(recorderKey, curMissionId);
        // Throws if the saved or default id is not in the data, or if the data is empty and the
        // dictionary is null.
        curMission = allMissions[curMissionId];
        hasInit = true;
    }

    /// <summary>
    /// Unity calls this after each scene load.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        InitSceneGameObject();
    }

    private void InitSceneGameObject()
    {
        GameObject missionRoot = GameObject.Find("SceneMissionObjects");
        SceneMissionObjects missionObjs = missionRoot ? missionRoot.GetComponent<SceneMissionObjects>() : null;
        // Acts only when a SceneMissionObjects root exists, the loaded scene is the mission's
        // related scene and sceneObjects is non-empty.
        if (missionObjs && curMission.relatedScene == Application.loadedLevelName && curMission.sceneObjects != string.Empty)
        {
            missionObjs.SetMissionObjectVisiable(curMission.sceneObjects);
        }
    }

    #region hook function in scene/enemy/object
    public void ChangeSceneToMission()
    {
        GameApp.GetInstance().DoChangeScene(curMission.relatedScene);
    }

    public void DoChangeSceneBack()
    {
        StartCoroutine(ChangeBack(curMission.backScene));
    }

    private IEnumerator ChangeBack(string s)
    {
        // Waits 3 seconds before switching back.
        yield return new WaitForSeconds(3);
        GameApp.GetInstance().DoChangeScene(s);
    }

    public void DoChangeMission()
    {
        DoSubmitMission();
    }

    public void SetEnemySpawnOver(int id)
    {
        // -1 means the mission has no trigger goal.
        if (curMission.relatedTriggerID != -1 && curMission.relatedTriggerID == id)
        {
            curMission.DoComplete();
        }
    }

    public void SetEnemyDie(EnemyType type)
    {
        if (curMission.relatedEnemyType != EnemyType.E_NONE && curMission.relatedEnemyType == type)
        {
            // Counts down on the shared MissionInfo itself: 3 matching kills take it 3, 2, 1, 0,
            // and the third kill completes it; later kills drive it negative without completing
            // again.
            curMission.relatedNum--;
            if (curMission.relatedNum == 0)
            {
                curMission.DoComplete();
            }
        }
    }

    public void SetGetItem(int id)
    {
        if (curMission.relatedItemId != -1 && curMission.relatedItemId == id)
        {
            curMission.relatedNum--;
            if (curMission.relatedNum == 0)
            {
                curMission.DoComplete();
            }
        }
    }

    public void SetConvoyNpcOver(int id)
    {
        // Escort matches the mission's own id rather than a goal field.
        if (curMission.id == id)
        {
            curMission.DoComplete();
        }
    }
    #endregion

    #region private doing mission function
    private void DoSubmitMission()
    {
        curMission.SubmitMission();
        // nextMission must be an id in the data; the default -1 would make the lookup throw.
        curMission = allMissions[curMission.nextMission];
        Singleton<NPCMgr>.Instance.ChangeNpcMission(curMission);
        // Saved after switching, so a restart resumes at the new mission.
        PlayerPrefs.SetInt(recorderKey,curMission.id);
        PlayerPrefs.Save();
    }
    #endregion
}
