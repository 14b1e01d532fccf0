/*
 * Drives the daily tasks, lottery wheels, reward mode and arena through their managers and the
 * pages UIMgr opens, pressing buttons by name and moving time with host seconds or Wait.
 * GameHost.Restart, once after editing the saved record in PlayerPrefs, checks what carries over
 * between starts and what a new day resets.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Zombie3D;

public class DailyTests
{
    /// <summary>
    /// Fetched on every use, so it follows whatever game state GameApp holds after a restart.
    /// </summary>
    private static GameState State
    {
        get { return GameApp.GetInstance().GetGameState(); }
    }

    private static UILevel ShowLevel()
    {
        return (UILevel)Singleton<UIMgr>.Instance.ShowUI(UIPage.UILevel, 0, 0);
    }

    // Long waits in one-second frames, then a frame of the host's to check the log.
    private static void Wait(float seconds)
    {
        // The float bound rounds up: Wait(2.5f) runs i = 0, 1, 2, three one-second steps.
        for (int i = 0; i < seconds; i++)
        {
            FrameDriver.Step(1f);
        }
        GameHost.Frames(1);
    }

    private static void Complete(DailyTask task)
    {
        DailyTaskMgr mgr = DailyTaskMgr.Instance;
        // Adds only what is still needed to reach the maximum; a maximum of 50 with 12 done adds
        // 38.
        mgr.AddDailyTaskNum(task, mgr.DailyMaxNum[(int)task] - mgr.GetDailyTaskNum(task), true);
    }

    [Fact]
    public void DailyEnergyBoxesAndTheNewDay()
    {
        GameHost.Boot();
        DailyTaskMgr mgr = DailyTaskMgr.Instance;
        List<bool> told = new List<bool>();
        // Every notification's flag is collected, so the last entry is the latest state.
        mgr.RefreshDayMissionBtn = told.Add;

        mgr.AddDailyTaskNum(DailyTask.KILL_ZOMBIE, mgr.DailyMaxNum[(int)DailyTask.KILL_ZOMBIE] - 1);
        // One short of the kill target earns no energy yet.
        Assert.Equal(0, mgr.GetDailyEnegeryNum());
        // Five more overshoot the target by four, and the task's energy is still expected to count
        // once.
        mgr.AddDailyTaskNum(DailyTask.KILL_ZOMBIE, 5);
        Complete(DailyTask.HEADSHOT);
        Complete(DailyTask.NORMAL_LEVEL);
        int energy = mgr.DailyEnegery[(int)DailyTask.KILL_ZOMBIE] + mgr.DailyEnegery[(int)DailyTask.HEADSHOT] + mgr.DailyEnegery[(int)DailyTask.NORMAL_LEVEL];
        Assert.Equal(energy, mgr.GetDailyEnegeryNum());
        // The total lies between the first and second box thresholds, so only box 0 can be ready.
        Assert.InRange(energy, mgr.DailyBoxEnegery[0], mgr.DailyBoxEnegery[1] - 1);
        Assert.True(mgr.GetHasReadyBox());
        Assert.True(told[told.Count - 1]);

        // The first box opens once; the next one waits for more energy.
        Assert.True(mgr.GetDailyBox(0));
        Assert.False(mgr.GetDailyBox(0));
        Assert.False(mgr.GetDailyBox(1));
        Assert.True(mgr.GetDailyBoxGot(0));
        // Claiming the only ready box sends a false notification.
        Assert.False(told[told.Count - 1]);

        // A restart the same day keeps everything.
        GameHost.Restart();
        mgr = DailyTaskMgr.Instance;
        // The manager fetched after the restart must report the same energy and claimed box.
        Assert.Equal(energy, mgr.GetDailyEnegeryNum());
        Assert.True(mgr.GetDailyBoxGot(0));

        // A start on a later day begins afresh.
        DailyTaskMgr.DailyTaskRecorder rec = JsonUtility.FromJson<DailyTaskMgr.DailyTaskRecorder>(PlayerPrefs.GetString(DailyTaskMgr.DailyTaskRecorderKey, ""));
        // Moving the stored day back by one makes the record a day old.
        rec.day -= 1;
        PlayerPrefs.SetString(DailyTaskMgr.DailyTaskRecorderKey, JsonUtility.ToJson(rec));
        // Saved before the restart so that the next start reads the edited record.
        PlayerPrefs.Save();
        GameHost.Restart();
        mgr = DailyTaskMgr.Instance;
        Assert.Equal(0, mgr.GetDailyEnegeryNum());
        Assert.Equal(0, mgr.GetDailyTaskNum(DailyTask.KILL_ZOMBIE));
        Assert.False(mgr.GetDailyBoxGot(0));
        Assert.False(mgr.GetHasReadyBox());
    }

    [Fact]
    public void LotteryWheelsCoolDownAndComeBack()
    {
        GameHost.Boot();
        TimeMgr time = TimeMgr.Instance;
        int refreshed = 0;
        time.OnRefreshLotteryTimes += delegate { refreshed++; };
        Assert.Equal(3, time.LotteryTimes);

        time.DoLottery(1);
        // Spinning wheel 1 marks only that wheel used, takes one spin away and starts the cooldown
        // at the full LotterySpan.
        Assert.Equal(new[] { 0, 1, 0 }, new[] { time.GetLotteryState(0), time.GetLotteryState(1), time.GetLotteryState(2) });
        Assert.Equal(2, time.LotteryTimes);
        Assert.Equal(TimeMgr.LotterySpan, time.LotteryColdDown);

        // A restart keeps the used spin.
        GameHost.Restart();
        time = TimeMgr.Instance;
        time.OnRefreshLotteryTimes += delegate { refreshed++; };
        Assert.Equal(1, time.GetLotteryState(1));
        Assert.Equal(2, time.LotteryTimes);

        GameHost.Seconds(60);
        time.DoLottery(0);
        time.DoLottery(2);
        // Wheels 0 and 2 use up the last two spins, and a second spin on wheel 2 must leave the
        // count at 0.
        time.DoLottery(2);
        Assert.Equal(0, time.LotteryTimes);
        LotteryBtn btn = ShowLevel().GetComponentInChildren<LotteryBtn>();
        Assert.False(btn.redPoint.activeSelf);
        Assert.True(btn.time.gameObject.activeSelf);
        // The cooldown still runs from the first spin 60 s back, giving LotterySpan - 60 within a
        // few seconds, so the later spins did not restart it.
        Assert.InRange(time.LotteryColdDown, TimeMgr.LotterySpan - 63, TimeMgr.LotterySpan - 59);

        refreshed = 0;
        GameHost.Seconds(TimeMgr.LotterySpan - 65);
        // 60 + (LotterySpan - 65) puts the first spin LotterySpan - 5 seconds back, so no spin has
        // returned yet.
        Assert.Equal(0, time.LotteryTimes);
        GameHost.Seconds(6);
        // Six more seconds pass LotterySpan by 1: exactly one spin returns, on wheel 1, the one
        // spun first, with a single refresh event.
        Assert.Equal(1, time.LotteryTimes);
        Assert.Equal(0, time.GetLotteryState(1));
        Assert.Equal(1, refreshed);
        Assert.True(btn.redPoint.activeSelf);
        Assert.False(btn.time.gameObject.activeSelf);
    }

    [Fact]
    public void RewardModeCoolDownEndsAtExactlyZero()
    {
        GameHost.Boot();
        UILevel level = ShowLevel();
        Assert.Equal(0f, TimeMgr.Instance.RewardModeColdDown);
        Assert.True(level.GetIsRewardModeReady());

        TimeMgr.Instance.SaveTimeRecorder("rewardtimespan");
        Assert.Equal(TimeMgr.RewardModeSpan, TimeMgr.Instance.RewardModeColdDown);
        Wait(TimeMgr.RewardModeSpan - 2);
        // Two seconds short of the span, plus one host frame, some cooldown is still left.
        Assert.True(TimeMgr.Instance.RewardModeColdDown > 0);
        Singleton<UIMgr>.Instance.HideUI(UIPage.UILevel);
        // The page is hidden and shown again so that it opens with the running cooldown.
        level = ShowLevel();
        Assert.False(level.GetIsRewardModeReady());
        Assert.True(level.rewardTime.gameObject.activeSelf);
        GameHost.Seconds(3);
        // Three more seconds pass the span by about one, and the cooldown must then be exactly 0,
        // not negative.
        Assert.Equal(0f, TimeMgr.Instance.RewardModeColdDown);
        Assert.True(level.GetIsRewardModeReady());
        Assert.False(level.rewardTime.gameObject.activeSelf);
    }

    [Fact]
    public void DailyPageRowsGoButtonsAndBoxes()
    {
        GameHost.Boot();
        UILevel level = ShowLevel();
        Complete(DailyTask.NORMAL_LEVEL);
        Complete(DailyTask.KILL_ZOMBIE);
        // All three tasks are completed before the page opens, so its rows and its energy title
        // reflect them.
        Complete(DailyTask.HEADSHOT);
        GameHost.Press(level, "btnDaily");
        UIDaily daily = GameHost.Page<UIDaily>(UIPage.UIDaily);
        DailyItemInfo normal = daily.allItems.Find(i => i.type == DailyTask.NORMAL_LEVEL);
        DailyItemInfo lottery = daily.allItems.Find(i => i.type == DailyTask.LOTTERY);
        Assert.Equal(System.Enum.GetValues(typeof(DailyTask)).Length, daily.allItems.Count);
        Assert.True(normal.isComplete);
        Assert.True(normal.complete.activeSelf);
        // No spins taken yet, out of 3.
        Assert.Equal("0/3", lottery.numOfTimes.text);
        Assert.True(lottery.btnGo.gameObject.activeSelf);
        Assert.Equal(DailyTaskMgr.Instance.GetDailyEnegeryNum().ToString(), daily.title.text);

        // The reached box pays once; the level page's red point follows.
        GameObject dayPoint = level.GetComponentInChildren<DayMissionPointLogic>().redPoint;
        // The first box is within reach, so the level page's day-mission red point shows.
        Assert.True(dayPoint.activeSelf);
        int cash = State.Cash;
        GameHost.Press(daily, "Box0");
        Assert.False(dayPoint.activeSelf);
        Assert.Equal(cash + daily.boxCash[0], State.Cash);
        Assert.True(daily.box[0].got.activeSelf);
        GameHost.Press(daily, "Box0");
        GameHost.Press(daily, "Box1");
        // A repeated Box0 press and a Box1 press, still out of reach, pay nothing more.
        Assert.Equal(cash + daily.boxCash[0], State.Cash);

        // Bounty is locked below level 4; the lottery row opens the lottery.
        daily.allItems.Find(i => i.type == DailyTask.REWARD_LEVEL).btnGo.onClick.Invoke();
        Assert.True(daily.tip.gameObject.activeSelf);
        lottery.btnGo.onClick.Invoke();
        // The lottery row closes the daily page as it opens the lottery, which is why the next
        // line opens it again.
        Assert.Null(GameHost.Page<UIDaily>(UIPage.UIDaily));
        Assert.NotNull(GameHost.Page<UILottery>(UIPage.UILottery));

        // The career row starts the highest level.
        GameHost.Press(level, "btnDaily");
        GameHost.Page<UIDaily>(UIPage.UIDaily).allItems.Find(i => i.type == DailyTask.NORMAL_LEVEL).btnGo.onClick.Invoke();
        GameHost.Seconds(3);
        // The career row is expected to aim at the scene of the highest level, in normal mode.
        Assert.Equal("Zombie3D_1_" + State.GetMaxLevelID(), Singleton<DynamicData>.Instance.targetScene);
        Assert.Equal(GameMode.NORMAL, Singleton<DynamicData>.Instance.gameMode);
    }

    /// <summary>
    /// Spins one wheel through press and checks that the spin counts as a lottery daily task and
    /// that the back button stays locked until six seconds later.
    /// </summary>
    private static LotteryItemInfo Spin(UILottery page, int wheel, System.Action press)
    {
        int lottery = DailyTaskMgr.Instance.GetDailyTaskNum(DailyTask.LOTTERY);
        press();
        Assert.Equal(lottery + 1, DailyTaskMgr.Instance.GetDailyTaskNum(DailyTask.LOTTERY));
        Assert.False(page.btnBack.interactable);
        GameHost.Seconds(6);
        Assert.True(page.btnBack.interactable);
        // Slot 2 of the wheel is taken as the prize it stopped on, which AssertPaid then checks
        // was paid.
        return page.allLotteryItems[wheel].allRewards[2].GetComponent<LotteryItemInfo>();
    }

    /// <summary>
    /// Only the prize's own currency may grow, by its num: a CASH prize of 500 raises cash by 500
    /// and leaves diamonds unchanged.
    /// </summary>
    private static void AssertPaid(LotteryItemInfo info, int cash, int dia)
    {
        Assert.Equal(cash + (info.type == LotteryType.CASH ? info.num : 0), State.Cash);
        Assert.Equal(dia + (info.type == LotteryType.DIAMOND ? info.num : 0), State.Diamond);
    }

    [Fact]
    public void LotteryFreeDiamondAndAdSpinsPayAndGiveTheGuns()
    {
        GameHost.Boot();
        GameHost.Press(ShowLevel(), "btnLottery");
        UILottery page = GameHost.Page<UILottery>(UIPage.UILottery);
        Assert.True(page.freeBtn[0].activeSelf);

        int cash = State.Cash;
        int dia = State.Diamond;
        LotteryItemInfo info = Spin(page, 0, () => GameHost.Press(page, "Free0"));
        Assert.Equal(1, State.lotteryTimes);
        Assert.False(page.freeBtn[0].activeSelf);
        Assert.True(page.diaBtn[0].activeSelf);
        // After the free spin, wheel 0 costs diamonds and wheel 1 shows the free button.
        Assert.True(page.freeBtn[1].activeSelf);
        AssertPaid(info, cash, dia);

        // Adding the difference sets diamonds to exactly 10; with 4 it adds 6.
        State.Alert_diamond(10 - State.Diamond);
        cash = State.Cash;
        info = Spin(page, 1, () => GameHost.Press(page, "Dia1"));
        // Ten diamonds before and seven after means the diamond spin costs 3, which is why each
        // gun spin below is given 3.
        AssertPaid(info, cash, 7);

        cash = State.Cash;
        dia = State.Diamond;
        info = Spin(page, 2, () => GameHost.Press(page, "Ad2"));
        AssertPaid(info, cash, dia);
        Assert.Equal(3, State.lotteryTimes);

        // Spins 40 and 80 land on the guns.
        foreach (int times in new[] { 40, 80 })
        {
            // One below the target, so the coming spin is the 40th or the 80th.
            State.lotteryTimes = times - 1;
            State.Alert_diamond(3);
            Assert.NotEqual(WeaponExistState.Owned, State.GetWeaponByName(times == 40 ? "DBF" : "GHOST").Exist);
            info = Spin(page, 1, () => GameHost.Press(page, "Dia1"));
            Assert.Equal(LotteryType.GUN, info.type);
            Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName(info.gunName).Exist);
        }
    }

    [Fact]
    public void ArenaShowsWavesCollectsDoublesAndStarts()
    {
        GameHost.Boot();
        // Waves 10 to 12 are finished but not collected, and the score is that of the rank entry
        // at index 150.
        State.endlessModeCompleteWave = 12;
        State.endlessModeGotWave = 9;
        State.endlessModeScore = State.GetAllRankInfo()[150].score;
        UILevel level = ShowLevel();
        GameHost.Press(level, "btnArena");
        UIArena arena = GameHost.Page<UIArena>(UIPage.UIArena);
        int total = 0;
        for (int lv = 10; lv <= 12; lv++)
        {
            // Sums the cash for waves 10, 11 and 12, the ones past the last collected wave, 9.
            total += State.GetArenaRewardInfo(lv).cash;
        }
        Assert.Equal(total.ToString(), arena.cashText.text);
        Assert.Equal("RANK: " + State.SeekMyRank(State.endlessModeScore), arena.rank.text);
        ArenaReward[] current = System.Array.FindAll(arena.levelRewards, r => r.current.activeSelf);
        Assert.Equal("WAVE 12", Assert.Single(current).level.text);

        int cash = State.Cash;
        GameHost.Press(arena, "btnDouble");
        // Doubling pays twice the pending cash and moves the collected wave up to 12.
        Assert.Equal(cash + 2 * total, State.Cash);
        Assert.Equal(12, State.endlessModeGotWave);
        Assert.False(arena.gotRewardBtns[0].activeSelf);

        GameHost.Press(arena, "btnRank");
        UIRank rank = GameHost.Page<UIRank>(UIPage.UIRank);
        List<string> names = new List<string>();
        foreach (UIRankInfo row in rank.allRankUI)
        {
            names.Add(row.username.text);
        }
        Assert.Contains("MY RANKING", names);
        Assert.Equal(State.endlessModeScore.ToString(), rank.allRankUI[names.IndexOf("MY RANKING")].score.text);
        Assert.True(rank.allRankUI[names.IndexOf("MY RANKING")].select1.activeSelf);
        GameHost.Press(rank, "btnBack");

        GameHost.Press(arena, "btnStart");
        // Starting the arena counts once toward the NORMAL_LEVEL daily task.
        Assert.Equal(1, DailyTaskMgr.Instance.GetDailyTaskNum(DailyTask.NORMAL_LEVEL));
        GameHost.Seconds(3);
        Assert.Equal(GameMode.ENDLESS, Singleton<DynamicData>.Instance.gameMode);
        Assert.StartsWith("Zombie3D_1_200", Singleton<DynamicData>.Instance.targetScene);
    }
}
