/*
 * Checks GameState against the config and the save, working directly on the state and, in the last
 * test, through the shop and gun pages. Each test boots a fresh game. The figures assume a start
 * of 3000 cash and 50 diamonds. Level data state reads 0 for locked, 1 for open and 2 for
 * complete. Some tests then restart, or build a new GameApp, to prove that what changed was saved
 * and is read back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Zombie3D;

public class GameDataTests
{
    private static GameState State { get { return GameApp.GetInstance().GetGameState(); } }

    [Fact]
    public void FirstRunStartsFromTheConfigAndEveryNamedGunExists()
    {
        GameHost.Boot();
        GameConfig config = GameApp.GetInstance().GetGameConfig();
        Assert.Equal(config.startCash, State.Cash);
        Assert.Equal(config.startDiamond, State.Diamond);
        Assert.Equal(1, State.GetMaxLevelID());
        // Only level 1 is open at first (state 1); level 2 is locked (state 0).
        Assert.Equal(1, State.GetLevelData(1).state);
        Assert.Equal(0, State.GetLevelData(2).state);
        int[] slots = State.GetRectToWeaponMap();
        // The two start weapons sit in the first two equip slots, each found through the
        // slot-to-weapon map, and they are the only owned guns.
        Assert.Equal(config.startWeapons, new[] { State.GetWeapons()[slots[0]].Name, State.GetWeapons()[slots[1]].Name });
        Assert.Equal(2, State.GetWeapons().FindAll(w => w.Exist == WeaponExistState.Owned).Count);

        // Collects every gun name the data refers to: fixed names, the arena reward guns without
        // their "null" placeholders, and the recommended gun of sample levels from several id
        // ranges. Each must resolve to a weapon.
        List<string> names = new List<string> { "UMP45", "DBF", "CAKRA", "GHOST" };
        names.AddRange(config.arenaGun);
        names.RemoveAll(n => n == "null");
        foreach (int id in new[] { 1, 30, 1001, 1007, 2000, 2001, 3000, 3003 })
        {
            Assert.NotEmpty(State.GetLevelData(id).mission);
            names.Add(State.GetLevelData(id).recommend);
        }
        Assert.All(names, n => Assert.NotNull(State.GetWeaponByName(n)));
    }

    [Fact]
    public void RefusedSpendLeavesTheMoneyAndListenersHearChanges()
    {
        GameHost.Boot();
        int cashCalls = 0;
        int diaCalls = 0;
        NoneParamDelegate onCash = () => cashCalls++;
        State.RegisterCashNum(onCash);
        State.RegisterDiaNum(() => diaCalls++);
        DailyTaskMgr tasks = Singleton<DailyTaskMgr>.Instance;

        // Both calls run because the first returns false; spending 3001 of 3000 cash or 51 of 50
        // diamonds is refused, leaves the money alone and notifies no listener.
        Assert.False(State.Alert_cash(-3001) || State.Alert_diamond(-51));
        Assert.Equal(new[] { 3000, 50, 0, 0 }, new[] { State.Cash, State.Diamond, cashCalls, diaCalls });

        // 3000 - 1000 + 200 = 2200 cash with two cash notifications, and 50 - 3 = 47 diamonds with
        // one. The daily tasks count only spending, so the cash task holds 1000, not 800.
        Assert.True(State.Alert_cash(-1000) && State.Alert_cash(200) && State.Alert_diamond(-3));
        Assert.Equal(new[] { 2200, 47, 2, 1 }, new[] { State.Cash, State.Diamond, cashCalls, diaCalls });
        Assert.Equal(1000, tasks.GetDailyTaskNum(DailyTask.CONSUME_CASH));
        Assert.Equal(3, tasks.GetDailyTaskNum(DailyTask.CONSUME_DIA));

        // Once the listener is removed, a later change no longer reaches it, and the count stays
        // at 2.
        State.RemoveCashNum(onCash);
        State.Alert_cash(5);
        Assert.Equal(2, cashCalls);
    }

    [Fact]
    public void UnlockingLevelsFourSixAndEightOpensTheModes()
    {
        GameHost.Boot();
        // Each pass completes the previous level and opens the next. The REWARD, DEFEND and
        // ENDLESS flags in PlayerPrefs turn on when levels 4, 6 and 8 are reached.
        for (int id = 2; id <= 8; id++)
        {
            State.CompleteLevel(id - 1);
            State.UnlockLevel(id);
            Assert.Equal(id >= 4 ? 1 : 0, PlayerPrefs.GetInt("REWARD", 0));
            Assert.Equal(id >= 6 ? 1 : 0, PlayerPrefs.GetInt("DEFEND", 0));
            Assert.Equal(id >= 8 ? 1 : 0, PlayerPrefs.GetInt("ENDLESS", 0));
        }
        Assert.Equal(8, State.GetMaxLevelID());
        Assert.Equal(7, State.GetCompleteLevelNum());
        Assert.Equal(2, State.GetLevelData(7).state);
        Assert.Equal(1, State.GetLevelData(8).state);
        // Opening an already open level does not set the flag again, so the cleared REWARD flag
        // stays 0.
        PlayerPrefs.SetInt("REWARD", 0);
        State.UnlockLevel(4);
        Assert.Equal(0, PlayerPrefs.GetInt("REWARD", 0));
    }

    [Fact]
    public void RankIsSeekedInTheAscendingTable()
    {
        GameHost.Boot();
        List<RankInfo> table = State.GetAllRankInfo();
        Assert.Equal(200, table.Count);
        for (int i = 1; i < table.Count; i++)
        {
            // Scores rise strictly, so rank counts down from the end of the table.
            Assert.True(table[i - 1].score < table[i].score);
        }
        // Beating the top entry gives rank 1; equalling table[50] gives 200 - 50 = 150; falling
        // below the bottom gives 201.
        Assert.Equal(1, State.SeekMyRank(table[199].score + 1));
        Assert.Equal(150, State.SeekMyRank(table[50].score));
        Assert.Equal(201, State.SeekMyRank(table[0].score - 1));

        // The arena page shows the rank worked out from the stored endless score.
        State.endlessModeScore = table[50].score;
        UIArena arena = (UIArena)Singleton<UIMgr>.Instance.ShowUI(UIPage.UIArena);
        Assert.Equal("RANK: 150", arena.rank.text);
    }

    [Fact]
    public void ArenaRewardsComeFromDataAndRepeatPastTheTable()
    {
        GameHost.Boot();
        GameConfig config = GameApp.GetInstance().GetGameConfig();
        int last = config.arenaCash.Length;
        // Past the end of the tables, the reward keeps the asked-for level but repeats the last
        // gun, and the in-game wave reward repeats the last diamond value.
        Assert.Equal(last + 7, State.GetArenaRewardInfo(last + 7).lv);
        Assert.Equal(config.arenaGun[last - 1], State.GetArenaRewardInfo(last + 7).gunName);
        Assert.Equal(config.waveDia[config.waveDia.Length - 1], State.GetArenaRewardInGame(config.waveDia.Length + 3).dia);

        Singleton<UIMgr>.Instance.ShowUI(UIPage.UILevel);
        // With 10 waves completed, one press claims all ten rewards: gun arenaGun[9] becomes
        // owned, cash grows by the sum of the first ten arenaCash entries, and the claimed-wave
        // count becomes 10.
        State.endlessModeCompleteWave = 10;
        GameHost.Press(Singleton<UIMgr>.Instance.ShowUI(UIPage.UIArena), "btnGet");
        Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName(config.arenaGun[9]).Exist);
        Assert.Equal(3000 + config.arenaCash.Take(10).Sum(), State.Cash);
        Assert.Equal(10, State.endlessModeGotWave);
    }

    [Fact]
    public void SaveIsRestoredByANewGameApp()
    {
        GameHost.Boot();
        Weapon ak = State.GetWeaponByName("AK47");
        ak.Exist = WeaponExistState.Owned;
        // The upgrade price is granted first and then paid by the upgrade, so cash ends at 3000
        // again.
        State.Alert_cash(ak.GetDamageUpgradePrice());
        State.UpgradeWeapon(ak, ak.WConf.damageConf.baseData * ak.WConf.damageConf.upFactor, 0, 0, 0, 0, ak.GetDamageUpgradePrice());
        State.GetRectToWeaponMap()[1] = State.GetWeapons().IndexOf(ak);
        State.Alert_diamond(7);
        State.CompleteLevel(1);
        State.UnlockLevel(2);
        State.lotteryTimes = 3;
        State.cameraSwingSpeed = 2.5f;
        State.endlessModeCompleteWave = 12;
        State.endlessModeGotWave = 9;
        State.endlessModeScore = 4321;
        Singleton<DynamicData>.Instance.teachFinished = true;
        // Clearing teachFinished after saving proves that the value seen later comes from loading
        // the save, not from what is still in memory.
        GameApp.GetInstance().Save();
        Singleton<DynamicData>.Instance.teachFinished = false;

        // A new GameApp reads the save back: 57 diamonds (50 + 7), level 1 complete (2), level 2
        // open (1), and the other fields as they were set.
        GameApp app = new GameApp();
        app.InitConfigDataAndGameRecorder();
        GameState s = app.GetGameState();
        Assert.Equal(new[] { 3000, 57, 2, 1, 3, 12, 9, 4321 }, new[] { s.Cash, s.Diamond, s.GetLevelData(1).state, s.GetLevelData(2).state, s.lotteryTimes, s.endlessModeCompleteWave, s.endlessModeGotWave, s.endlessModeScore });
        Assert.Equal(2.5f, s.cameraSwingSpeed);
        Assert.Equal(State.GetRectToWeaponMap(), s.GetRectToWeaponMap());
        Assert.Equal(WeaponExistState.Owned, s.GetWeaponByName("AK47").Exist);
        Assert.Equal(ak.Damage, s.GetWeaponByName("AK47").Damage);
        Assert.True(Singleton<DynamicData>.Instance.teachFinished);
    }

    [Fact]
    public void SpendingAndEarningThroughThePagesSurviveARestart()
    {
        GameHost.Boot();
        // Reaches the gun selection page from the cover start button, waiting 3 s for it to open.
        GameHost.Press(GameHost.Page<UICover>(UIPage.UICover), "Start");
        GameHost.Seconds(3);
        UISelectGun ui = GameHost.Page<UISelectGun>(UIPage.UISelectGun);
        GameHost.Press(ui, "Shop");
        GameHost.Press(GameHost.Page<UIShangCheng>(UIPage.UIShop), "Buy4");
        GameHost.Press(ui, "Upgrades/Damage/Upgrade");
        GameHost.Press(ui, "Next");
        GameHost.Press(ui, "Buy");
        int cash = State.Cash;
        // Expected cash: the 3000 start plus 120000 from the shop purchase, minus the first M4
        // damage upgrade price, minus 5000 for the gun bought after Next, which the restart shows
        // is UMP45.
        Assert.Equal(3000 + 120000 - State.GetWeaponByName("M4").WConf.damageConf.prices[0] - 5000, cash);

        GameHost.Restart();
        Assert.NotNull(GameHost.Page<UICover>(UIPage.UICover));
        Assert.Equal(cash, State.Cash);
        Assert.Equal(1, State.GetWeaponByName("M4").DamageLevel);
        Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName("UMP45").Exist);
        // The daily spend task counts everything paid out, which is start plus income minus what
        // is left.
        Assert.Equal(3000 + 120000 - cash, Singleton<DailyTaskMgr>.Instance.GetDailyTaskNum(DailyTask.CONSUME_CASH));
    }
}
