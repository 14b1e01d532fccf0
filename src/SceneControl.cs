/*
 * Chooses the entry UI when the scene loads. The first time, it initializes the managers, SDK and
 * saved records, saves, shows the cover page and sets isInit. On later loads it opens the level
 * page with the equipped gun index.
 */
using UnityEngine;
using Zombie3D;

public class SceneControl : MonoBehaviour
{
    public void Awake()
    {
        if(Singleton<DynamicData>.Instance.isInit)
        {
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UILevel, new int[] { Singleton<DynamicData>.Instance.playerEquiGunIndex, 0 } );
        }
        else
        {
            Singleton<TimeMgr>.Instance.Init();
            SignManager.Instance.ResetData();
            Singleton<DailyTaskMgr>.Instance.LoadDailyTaskRecorder();
            GMGSDK.GMGSDK.Init(new SDKCallbackImpl());
            Singleton<AchievementInfoManager>.Instance.Init();
            GameApp.GetInstance().InitConfigDataAndGameRecorder();
            GameApp.GetInstance().Save();
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UICover);
            Singleton<DynamicData>.Instance.isInit = true;
        }
    }
}
