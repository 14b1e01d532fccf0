/*
 * Tracks a level's win condition, chosen by target, and sets GameWin and shows the completion page
 * once it is met. CLEAR_LEVEL wins when every listed spawner has reported all its enemies dead.
 * KILL_ENEMY, HEADSHOT and KILL_BOSS count through listeners installed on DynamicData in Awake.
 * SURVIVOR and DEFEND count curNum down from targetNum in Update after StartMission. Progress text
 * goes out through the callback stored by SetRewardNumCallBack, which the counting handlers call
 * without a null check, so it must be set first.
 */
using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class LevelCtrl : MonoBehaviour
{
    [CNNameAttribute("教学物体")]
    public GameObject teachObject;
    public List<BaseEnemySpawn> enemySpawn;

    public LevelTarget target;
    public int targetNum = 0;
    [HideInInspector]
    public float curNum = 0;
    [HideInInspector]
    public string TargetDesc;

    public bool canCountTime = true;
    protected bool startMission = false;
    protected UICallBack uiCallBack;

    /// <summary>
    /// Each spawner reports back through OnAllEnemyDie. Count listeners are installed for every
    /// target except CLEAR_LEVEL and ENDLESS, and each handler ignores targets other than its own.
    /// </summary>
    private void Awake()
    {
        foreach (var elem in enemySpawn)
        {
            elem.allEnemyDie = OnAllEnemyDie;
        }
 
        if(target != LevelTarget.CLEAR_LEVEL && target != LevelTarget.ENDLESS)
        {
            Singleton<DynamicData>.Instance.killNumListener = KillNumChanged;
            Singleton<DynamicData>.Instance.headShotNumListener = HeadShotNumChanged;
            Singleton<DynamicData>.Instance.bossKillListener = KillBossNumChanged;
        }
    }
    
    /// <summary>
    /// Clears the shared listeners so DynamicData stops calling into this destroyed object.
    /// </summary>
    public void OnDestroy()
    {
        if (Singleton<DynamicData>.Instance != null)
        {
            Singleton<DynamicData>.Instance.killNumListener = null;
            Singleton<DynamicData>.Instance.headShotNumListener = null;
            Singleton<DynamicData>.Instance.bossKillListener = null;
        }
    }

    /// <summary>
    /// Removes the first spawner whose GameObject name matches the reporter, and the break stops
    /// the foreach right after the list changes. The level is won when no spawners remain.
    /// </summary>
    public void OnAllEnemyDie(GameObject obj)
    {
        foreach (var elem in enemySpawn)
        {
            if(elem.gameObject.name == obj.name)
            {
                enemySpawn.Remove(elem);
                break;
            }
        }
        if(enemySpawn.Count == 0)
        {
            GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GameWin;
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIComplete);
        }
    }

    /// <summary>
    /// Sends the goal text for the target; CLEAR_LEVEL and ENDLESS send nothing.
    /// </summary>
    public void SetUICallBack(StringParamDelegate cb)
    {
        if(target == LevelTarget.KILL_BOSS)
        {
            cb("Hunt the BOSS.");
        }
        else if(target == LevelTarget.HEADSHOT)
        {
            cb("Shoot the head " + targetNum + " times.");
        }
        else if(target == LevelTarget.KILL_ENEMY)
        {
            cb("Kill " + targetNum + " zombies.");
        }
        else if (target == LevelTarget.SURVIVOR)
        {
            cb("Hold for " + targetNum + " seconds.");
        }
        else if (target == LevelTarget.DEFEND)
        {
            cb("Protect People " + targetNum + " sec.");
        }
    }

    /// <summary>
    /// Stores the progress callback and shows zero progress at once, for example 0/30.
    /// </summary>
    public void SetRewardNumCallBack(UICallBack cb)
    {
        uiCallBack = cb;
        uiCallBack("0/" + targetNum,false);
    }

    /// <summary>
    /// CLEAR_LEVEL is not passed on to the callback.
    /// </summary>
    public void SetUIType(SetLevelType cb)
    {
        if(target == LevelTarget.CLEAR_LEVEL)
        {
            return;
        }
        cb(target);
    }

    /// <summary>
    /// Formats seconds as zero-padded hours, minutes and seconds: 3725 gives 01:02:05.
    /// </summary>
    private string ConvertToTimeType(int num)
    {
        string timeS = string.Empty;
        int h = num / (3600);
        int m = (num - h * 3600) / 60;
        int s = num % 60;
        timeS += string.Format("{0:D2}", h);
        timeS += ":" + string.Format("{0:D2}", m);
        timeS += ":" + string.Format("{0:D2}", s);
        return timeS;
    }

    /// <summary>
    /// Starts curNum at targetNum; the countdown in Update waits for this call.
    /// </summary>
    public void StartMission()
    {
        curNum = targetNum;
        startMission = true;
    }

    public void Update()
    {
        if (!canCountTime) return;
        // Only timed targets count down, and only after StartMission while curNum is nonzero. When
        // curNum reaches 0 it is clamped and the level is won, so later frames skip this block.
        if((target == LevelTarget.SURVIVOR || target == LevelTarget.DEFEND) && !(curNum == 0 || !startMission))
        {
            curNum -= Time.deltaTime;
            if(curNum <= 0)
            {
                curNum = 0;
                GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GameWin;
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIComplete);
            }
 
            uiCallBack(((int)curNum).ToString(), false);
        }
    }

    /// <summary>
    /// Each count handler shows progress such as 12/30 and wins when the reported total equals
    /// targetNum exactly.
    /// </summary>
    public void KillNumChanged(int num)
    {
        if(target != LevelTarget.KILL_ENEMY) return;
        curNum = num;
        if (num == targetNum)
        {
            GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GameWin;
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIComplete);
        }
        uiCallBack(curNum + "/" + targetNum, true);
    }
    /// <summary>
    /// Same rule as KillNumChanged, applied to headshots.
    /// </summary>
    public void HeadShotNumChanged(int num)
    {
        if (target != LevelTarget.HEADSHOT) return;
        curNum = num;
        if (num == targetNum)
        {
            GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GameWin;
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIComplete);
        }
        uiCallBack(curNum + "/" + targetNum, true);
    }

    /// <summary>
    /// Same rule as KillNumChanged, applied to boss kills.
    /// </summary>
    public void KillBossNumChanged(int num)
    {
        if (target != LevelTarget.KILL_BOSS) return;
        curNum = num;
        if (num == targetNum)
        {
            GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GameWin;
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIComplete);
        }
        uiCallBack(curNum + "/" + targetNum, true);
    }

}
