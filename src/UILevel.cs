/*
 * Drives the level-select screen: it fills in level, weapon and reward details for the chosen game
 * mode, animates the unlocked mode entries, and starts a match by storing the mode and level in
 * the DynamicData singleton before fading to the "loading" scene. RefreshPage must run first,
 * because it caches gameState and the starting level that the other handlers read. A TimeMgr tick
 * callback keeps the reward countdown and its ready flag current until OnDestroy removes it. Moves
 * to other pages go through UIMgr, usually wrapped in a black fade with input disabled until the
 * fade-out ends.
 */
using DG.Tweening;
using GMGSDK;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UILevel : BaseUI
{
    /// <summary>
    /// Mode entries indexed by the integer value of GameMode: the code reads modeSelect[(int)mode]
    /// to find the active entry and its display name.
    /// </summary>
    public ModeSelect[] modeSelect;

    public Text levelNeedFight;

    /// <summary>
    /// gunSprite, gunFight and warning hold one element per weapon slot; SetGunInfo reads indexes 0
    /// and 1 of each.
    /// </summary>
    public Image[] gunSprite;
    public Text[] gunFight;

    public Text levelDesciption;
    public GameObject[] warning;

    public Image rewardSprite;
    public Text rewardNum;

    // 玩家的等级排名 用于无尽的排行榜显示
    public Image rankIcon;

    //*****************进入关卡详情

    [CNName("关卡显示")]
    public Text levelNum;

    [CNName("关卡名称")]
    public Text levelName;

    [CNName("ARENA界面入口红点")]
    public GameObject redPoint_1;

    [CNName("无尽按钮的红点")]
    public GameObject redPoint_2;

    [CNName("ARENA入口文字")]
    public Text arenaLevel;

    [CNName("推荐枪械的按钮")]
    public Image btnRecommend;

    [CNName("推荐枪械的名称")]
    public Text recommendName;

    //*****************奖励模式关键字
    [CNName("奖励关时间未到的提示")]
    public GameObject tip;

    // 注入的无尽专用的按钮
    public GameObject btnArena;

    [CNName("成就提示小红点")]
    public GameObject achievementRedPoint;

    [CNName("奖励模式倒计时")]
    public Text rewardTime;





    protected GameState gameState;
    /// <summary>
    /// Level shown in normal mode, seeded from the highest reached level on refresh and moved by
    /// OnLevelSelected and OnLevelPressed.
    /// </summary>
    protected int selectLevel = 0;



    /// <summary>
    /// Set by the countdown tick once the reward cooldown reaches zero; OnRewardModePressed refuses
    /// to start reward mode while it is false.
    /// </summary>
    protected bool isRewardModeReady = false;

    /// <summary>
    /// Weapon named by the current level's recommend field; OnRecommendPressed opens the gun page
    /// on it.
    /// </summary>
    protected Weapon recommendWeapon;

    //	受影响页面(父页面)
    public override void RefreshPage(params int[] param)
    {
        // The handlers below use this cached field, so they assume RefreshPage has already run.
        gameState = GameApp.GetInstance().GetGameState();

        int lastEntryLevel = gameState.GetMaxLevelID();

        Singleton<AchievementInfoManager>.Instance.JudgeAchievement();

        selectLevel = lastEntryLevel;

        RefreshAchieveRedPoint();

        RefreshEndlessEntryPoint();

        // Adds the countdown to TimeMgr's tick list; OnDestroy removes it again.
        Singleton<TimeMgr>.Instance.RegisterTimeTick(SetRewardTimeOnTick);

        // Only entries whose unlock threshold is passed get their entry animation. Example: a
        // highest level of 6 passes the checks against 0, 3 and 5, so entries 0, 1 and 2 animate
        // and entry 3 does not.
        List<GameObject> list = new List<GameObject>();


        // 直接用玩家等级数值进行对比判断
        if (lastEntryLevel > 0)
        {
            list.Add(modeSelect[0].gameObject);
        }
        if (lastEntryLevel > 3)
        {
            list.Add(modeSelect[1].gameObject);
        }
        if (lastEntryLevel > 5)
        {
            list.Add(modeSelect[2].gameObject);

        }
        if (lastEntryLevel > 7)
        {
            list.Add(modeSelect[3].gameObject);
        }

        DoModeEntryAnimation(list);


        GameApp.ShowAdAndVideo((int)this.page, (result, adType, code, cdTime) => { });


        // Every entry is initialised and only entry 0 starts selected, matching the
        // SetPageShow(GameMode.NORMAL) call below.
        for (int i = 0; i < modeSelect.Length; i++)
        {
            modeSelect[i].Init(this);
            modeSelect[i].DoSelect(i == 0);
        }

        // 玩家解锁无尽的条件是剿灭第八个关卡
        arenaLevel.text = "LEVEL " + gameState.endlessModeCompleteWave.ToString();


        SetPageShow(GameMode.NORMAL);

    }

    /// <summary>
    /// Replays the DOTweenAnimation on each given object from the start; each object must carry
    /// that component, since GetComponent returns null otherwise.
    /// </summary>
    private void DoModeEntryAnimation(List<GameObject> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            DOTweenAnimation tr = list[i].GetComponent<DOTweenAnimation>();
            tr.DORestart();
        }
    }

    /// <summary>
    /// Shows the model unlock UI
    /// </summary>
    /// <param name="index"></param>
    public void ShowModelUnlock(int index)
    {

        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIUnlockModel, index);
    }


    /// <summary>
    /// 倒计时专用的方法  会添加至 tick刷新的list中
    /// </summary>
    void SetRewardTimeOnTick()
    {

        // Example: a cooldown of 125.7 seconds truncates to 125, giving minute 2 and second 5,
        // shown as "02:05". A cooldown of exactly zero hides the label and marks reward mode
        // ready.
        float cd = Singleton<TimeMgr>.Instance.RewardModeColdDown;

        if (cd == 0)
        {
            rewardTime.gameObject.SetActive(false);
            isRewardModeReady = true;
            return;
        }

        rewardTime.gameObject.SetActive(true);

        string timeStr = string.Empty;
        int minute = (int)cd / 60;
        int second = (int)cd % 60;
        timeStr += string.Format("{0:D2}", minute);
        timeStr += ":" + string.Format("{0:D2}", second);
        rewardTime.text = timeStr;

    }


    /// <summary>
    /// Gets whether the reward mode is ready
    /// </summary>
    public bool GetIsRewardModeReady()
    {
        return isRewardModeReady;
    }




    /// <summary>
    /// Removes the tick so TimeMgr stops calling into this page after it is destroyed; the check
    /// skips this when TimeMgr has no instance.
    /// </summary>
    public void OnDestroy()
    {
        if (Singleton<TimeMgr>.Instance)
        {
            Singleton<TimeMgr>.Instance.RemoveTimeTick(SetRewardTimeOnTick);
        }
        base.OnDestroy();

    }



    public void OnAchivementPressed()
    {
        BaseUI ui = Singleton<UIMgr>.Instance.ShowUI(UIPage.UIAchievementPanel);

        // The red dot is recomputed when the achievement panel closes, so it reflects changes made
        // while that panel was open.
        ui.SetOnCloseCallBack(RefreshAchieveRedPoint);
    }

    public void OnBtnBuyVipPressed()
    {
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIBuyVip);
        GameApp.SendPageLog(false, this.page.ToString(), this.page.ToString() + "_btnBuyVip", string.Empty);
    }


    public void OnBtnLotteryPressed()
    {
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UILottery);
    }



    public void OnDailyTaskPressed()
    {
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIDaily);
        GameApp.SendPageLog(false, this.page.ToString(), this.page.ToString() + "_btnDaily", string.Empty);
    }


    public void OnModeSelect(int index)
    {

        // Pressing the active entry does nothing. Otherwise the entry for the mode currently
        // stored in DynamicData is deselected before the new one is selected; the stored mode is
        // not assigned here.
        if (modeSelect[index].IsSelect)
        {
            return;
        }
        //旧模式取消选择
        modeSelect[(int)Singleton<DynamicData>.Instance.gameMode].DoSelect(false);

        //新模式开启选择
        modeSelect[index].DoSelect(true);
    }

    //模式启动(按钮也行)
    public void OnStartPressed()
    {

        // Dispatches on the mode stored in DynamicData; any other value does nothing.
        switch (Singleton<DynamicData>.Instance.gameMode)
        {
            case GameMode.NORMAL:
                OnLevelModePressed();
                break;
            case GameMode.REWARD:
                OnRewardModePressed();
                break;
            case GameMode.DEFEND:
                OnDefendModePressed();
                break;
            case GameMode.ENDLESS:
                OnEndlessModePressed();
                break;
        }
    }



    public void OnLevelModePressed()
    {
        Singleton<DynamicData>.Instance.gameMode = GameMode.NORMAL;

        // The map gives weapon indexes for the two slots; -1 in the second slot marks it empty,
        // and it then counts as fire power 0.
        int[] weaponInfo = gameState.GetRectToWeaponMap();

        Weapon g0 = GameApp.GetInstance().GetGameState().GetWeapons()[weaponInfo[0]];

        int firstPower = g0.FirePower;

        int secondPower = 0;

        if (weaponInfo[1] != -1)
            secondPower = gameState.GetWeapons()[weaponInfo[1]].FirePower;


        LevelCfg cfg = gameState.GetLevelData(Singleton<DynamicData>.Instance.SelectLevel);

        // Entry is refused only when both slots are below the level's needFight. Example:
        // needFight 500, first weapon 400, second slot empty (0): both are below, so UIForceTip
        // opens instead of the match.
        if (firstPower < cfg.needFight && secondPower < cfg.needFight)
        {
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIForceTip);
            return;
        }


        ChangeScene();
    }

    public void OnRewardModePressed()
    {
        // While the cooldown runs, the tip is shown and each of its tweens is rewound and
        // replayed, so every press restarts the hint.
        if (isRewardModeReady == false)
        {
            tip.SetActive(true);
            DOTweenAnimation[] anis = tip.GetComponents<DOTweenAnimation>();
            foreach (var item in anis)
            {
                item.DORewind();
                item.DORestart();
            }
            return;
        }

        Singleton<DynamicData>.Instance.gameMode = GameMode.REWARD;

        Singleton<TimeMgr>.Instance.SaveTimeRecorder(TimeMgr.RewardTimeKey);


        // Integer Random.Range excludes its maximum, so the reward level is one of 1001 to 1007.
        Singleton<DynamicData>.Instance.SelectLevel = UnityEngine.Random.Range(1001, 1008);

        ChangeScene();
    }


    public void OnRecommendPressed()
    {
        // Input stays disabled from the start of the fade-in until the fade-out callback finishes.
        Singleton<UIMgr>.Instance.SetUIEnable(false);

        FadeAnimationScript.GetInstance().FadeInBlack(0.3f, delegate {

            Singleton<UIMgr>.Instance.HideUI(this.page);


            UISelectGun ui = (UISelectGun)Singleton<UIMgr>.Instance.ShowUI(UIPage.UISelectGun, Singleton<DynamicData>.Instance.playerEquiGunIndex, 0);

            ui.InitPageWithWeapon(recommendWeapon);

            FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate {
                Singleton<UIMgr>.Instance.SetUIEnable(true);
            });
        });

    }

    public void OnEndlessModePressed()
    {
        // The level is 2000 or 2001, since the maximum is excluded. The mode is not assigned here;
        // ShowUIArena sets ENDLESS when the arena page opens.
        Singleton<DynamicData>.Instance.SelectLevel = UnityEngine.Random.Range(2000, 2002);

        Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.NORMAL_LEVEL, 1, true);

        ChangeScene();
    }


    public void OnDefendModePressed()
    {
        Singleton<DynamicData>.Instance.gameMode = GameMode.DEFEND;

        // Picks one of the levels 3000 to 3003.
        Singleton<DynamicData>.Instance.SelectLevel = UnityEngine.Random.Range(3000, 3004);

        ChangeScene();
    }



    public void ShowUIArena()
    {
        Singleton<DynamicData>.Instance.gameMode = GameMode.ENDLESS;

        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIArena);
    }

    /// <summary>
    /// Builds the scene name from SelectLevel, for example level 1003 gives "Zombie3D_1_1003", then
    /// loads the "loading" scene, whose UILoading reads targetScene and loads that scene.
    /// </summary>
    void ChangeScene()
    {
        Singleton<UIMgr>.Instance.SetUIEnable(false);

        FadeAnimationScript.GetInstance().FadeInBlack(delegate
        {

            Singleton<DynamicData>.Instance.targetScene = "Zombie3D_1_" + Singleton<DynamicData>.Instance.SelectLevel;

            Application.LoadLevel("loading");

            Singleton<DynamicData>.Instance.levelStartTime = Time.time;

            GameApp.SendStartGameLog();

            GameApp.SendPageLog(false, UIPage.UILevel.ToString(), UIPage.UILevel.ToString() + "_btnStart", Singleton<DynamicData>.Instance.gameMode.ToString());
        });
    }


    public void OnBackPressed()
    {

        Singleton<UIMgr>.Instance.SetUIEnable(false);

        // Back returns to the gun selection page with the equipped gun index, swapping pages while
        // the screen is black.
        FadeAnimationScript.GetInstance().FadeInBlack(0.3f, delegate
        {
            Singleton<UIMgr>.Instance.HideUI(this.page);
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UISelectGun, Singleton<DynamicData>.Instance.playerEquiGunIndex, 0);
            FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate
            {
                Singleton<UIMgr>.Instance.SetUIEnable(true);
            });

        });

    }

    /// <summary>
    /// 刷新Achievement
    /// </summary>
    void RefreshAchieveRedPoint()
    {
        // The dot is left as it is when the achievement manager has no instance.
        if (Singleton<AchievementInfoManager>.Instance != null)
        {
            if (Singleton<AchievementInfoManager>.Instance.IsAchievementComplete())
            {
                achievementRedPoint.SetActive(true);
            }
            else
            {
                achievementRedPoint.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 用来判断关卡是否解锁
    /// </summary>
    /// <param name="dir">Dir.</param>
    public void OnLevelSelected(int dir)
    {
        // Steps the level by dir and clamps it to 1..30: level 30 with dir +1 stays 30, level 1
        // with dir -1 stays 1.
        selectLevel = Mathf.Clamp(selectLevel + dir, 1, 30);
        OnLevelPressed(selectLevel);
    }

    public void OnLevelPressed(int levelIndex)
    {
        LevelCfg cfg = gameState.GetLevelData(levelIndex);

        // A level with state 0 cannot be picked: the method returns before the display or
        // DynamicData change.
        if (cfg.state == 0)
        {
            return;
        }

        selectLevel = levelIndex;

        SetPageShow(cfg);

        Singleton<DynamicData>.Instance.SelectLevel = levelIndex;
        // Shows the level against the fixed total of 30, e.g. "7/30".
        levelNum.text = levelIndex.ToString() + "/" + 30.ToString();
    }

    public void OnUpgradePressed(int index)
    {

        Singleton<UIMgr>.Instance.SetUIEnable(false);

        FadeAnimationScript.GetInstance().FadeInBlack(0.3f, delegate
        {
            Singleton<UIMgr>.Instance.HideUI(this.page);

            // Opens the gun page on the given gun index with 2 as the second argument, where back
            // and recommend pass 0.
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UISelectGun, index, 2);

            FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate
            {
                Singleton<UIMgr>.Instance.SetUIEnable(true);
            });

        });


    }

    /// <summary>
    /// Fills the normal-mode panel from the level config; the reward is shown as its absolute value
    /// with a plus sign, so -50 becomes "+50".
    /// </summary>
    private void SetPageShow(LevelCfg data)
    {
        levelNeedFight.text = data.needFight.ToString();

        levelDesciption.text = data.desc;

        SetGunInfo(data);

        rewardNum.text = "+" + Mathf.Abs(data.reward).ToString();

        // The result is dereferenced right away, so data.recommend must name a weapon that
        // GetWeaponByName finds.
        recommendWeapon = gameState.GetWeaponByName(data.recommend);

        btnRecommend.sprite = recommendWeapon.GunSprite;

        recommendName.text = recommendWeapon.Name;
    }


    /// <summary>
    /// Reward icon hidden only in endless; rank icon and arena button only in endless; description
    /// only in reward and defend; level number, fight requirement and recommend button only in
    /// normal; level name in every mode but normal.
    /// </summary>
    public void SetPageShow(GameMode _mode)
    {
        // 奖励关
        rewardSprite.gameObject.SetActive(_mode != GameMode.ENDLESS);

        //无尽
        rankIcon.gameObject.SetActive(_mode == GameMode.ENDLESS);

        btnArena.SetActive(_mode == GameMode.ENDLESS);


        // 出现类型
        levelDesciption.gameObject.SetActive(_mode != GameMode.ENDLESS && _mode != GameMode.NORMAL);
        levelNum.gameObject.SetActive(_mode == GameMode.NORMAL);
        levelNeedFight.transform.parent.gameObject.SetActive(_mode == GameMode.NORMAL);
        levelName.gameObject.SetActive(_mode != GameMode.NORMAL);
        btnRecommend.gameObject.SetActive(_mode == GameMode.NORMAL);

        switch (_mode)
        {
            case GameMode.NORMAL:

                // Normal mode refreshes through OnLevelPressed, which fills the panel only when
                // selectLevel is unlocked.
                OnLevelPressed(selectLevel);

                break;
            case GameMode.REWARD:
            case GameMode.DEFEND:
                // Reward and defend show the reward of the highest reached level with the mode's
                // display name.
                int lastEntryLevel = gameState.GetMaxLevelID();
                LevelCfg cfg = gameState.GetLevelData(lastEntryLevel);
                rewardNum.text = "+" + Mathf.Abs(cfg.reward).ToString();
                levelName.text = modeSelect[(int)_mode].modeDisplayName;
                break;
            case GameMode.ENDLESS:
                //******显示

                RefreshAchieveRedPoint();

                // Each rank covers ten waves: waves 1 to 10 give step 0 and wave 25 gives 24 / 10
                // = 2. Wave 0 gives -1 / 10, which integer division truncates to 0, and the clamp
                // caps the step at the last icon.
                int rankStep = (gameState.endlessModeCompleteWave - 1) / 10;

                rankStep = Mathf.Clamp(rankStep, 0, Singleton<ResourceConfigScript>.Instance.arenaRankIcon.Length - 1);

                rankIcon.sprite = Singleton<ResourceConfigScript>.Instance.arenaRankIcon[rankStep];
                rankIcon.SetNativeSize();

                levelName.text = modeSelect[(int)_mode].modeDisplayName;
                break;
            default:
                break;
        }
    }

    public void RefreshEndlessEntryPoint()
    {
        // Both red dots show whenever endlessModeCompleteWave differs from endlessModeGotWave.
        redPoint_1.SetActive(!(gameState.endlessModeCompleteWave == gameState.endlessModeGotWave));

        redPoint_2.SetActive(!(gameState.endlessModeCompleteWave == gameState.endlessModeGotWave));
    }

    /// <summary>
    /// An empty slot (-1) hides its icon, power text and warning. With level data, a weapon below
    /// needFight shows its warning and red text: needFight 300 with fire power 250 gives red.
    /// Without data the warning stays hidden and the text white.
    /// </summary>
    private void SetGunInfo(LevelCfg data = null)
    {
        //枪械************************
        int[] weaponInfo = gameState.GetRectToWeaponMap();

        for (int i = 0; i < 2; i++)
        {
            // 显示或隐藏
            gunSprite[i].gameObject.SetActive(weaponInfo[i] != -1);
            gunFight[i].gameObject.SetActive(weaponInfo[i] != -1);
            warning[i].SetActive(weaponInfo[i] != -1);

            if (weaponInfo[i] == -1)
                continue;

            Weapon g = GameApp.GetInstance().GetGameState().GetWeapons()[weaponInfo[i]];

            gunFight[i].text = g.FirePower.ToString();

            warning[i].SetActive(data != null ? g.FirePower < data.needFight : false);

            gunFight[i].color = data != null ? g.FirePower >= data.needFight ? Color.white : Color.red : Color.white;

            gunSprite[i].sprite = g.GunSprite;

        }
    }

    /// <summary>
    /// The hardware back key takes the same faded route as the back button.
    /// </summary>
    public override void OnKeyBackPressed()
    {
        OnBackPressed();
    }
}
