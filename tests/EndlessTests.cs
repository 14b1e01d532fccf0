/*
 * Drives the arena's endless mode through the real pages and scenes, then checks what the HUD, the
 * wave account and the saved state show. Every test first calls StartFromArena, which boots and
 * waits past the fade into the arena scene. Kill then removes enemies one per frame while time
 * advances. The static properties fetch the pages and scene again on each read, so a page that has
 * closed reads as null. The expected numbers chain together: 10 points a kill, so 8 kills give 80
 * and 10 give 100, for a total of 180.
 */
using UnityEngine;
using Xunit;
using Zombie3D;

/// <summary>
/// The endless mode from the arena: the count, the waves against their time, the wave account, the lucky box.
/// </summary>
public class EndlessTests
{
    /// <summary>
    /// Each of these is fetched again on every read, because pages and scenes are replaced as the
    /// game moves on; a page that is not open reads as null.
    /// </summary>
    static UIMgr Mgr { get { return Singleton<UIMgr>.Instance; } }
    static GameState State { get { return GameApp.GetInstance().GetGameState(); } }
    static GameScene Scene { get { return GameApp.GetInstance().GetGameScene(); } }
    static UIEndlessMode Hud { get { return GameHost.Page<UIEndlessMode>(UIPage.UIEndlessMode); } }
    static UIEndlessAccount Account { get { return GameHost.Page<UIEndlessAccount>(UIPage.UIEndlessAccount); } }

    static void StartFromArena()
    {
        // Boot, hide the cover, then take the level page's arena button and the arena page's start
        // button, in the order a player would.
        GameHost.Boot();
        Mgr.HideUI(UIPage.UICover);
        GameHost.Press(Mgr.ShowUI(UIPage.UILevel), "btnArena");
        GameHost.Press(GameHost.Page<UIArena>(UIPage.UIArena), "btnStart");
        // Waits out the fade plus 1.5 s so the endless scene has loaded before any assertion runs.
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 1.5f);
    }

    /// <summary>
    /// Kills n enemies one a frame as they come.
    /// </summary>
    static void Kill(int n)
    {
        // The 3000-frame cap ends the loop if enemies stop coming, so a stalled wave makes a later
        // assertion fail instead of hanging the run.
        for (int i = 0; n > 0 && i < 3000; i++)
        {
            Enemy[] enemies = Object.FindObjectsOfType<Enemy>();
            if (enemies.Length > 0)
            {
                // A 100000 hit kills outright, so each pass that finds an enemy takes exactly one
                // off n.
                enemies[0].OnHit(100000f, false);
                n--;
            }
            // One frame per pass gives the death time to register before the next enemy is looked
            // up.
            GameHost.Frames(1);
        }
    }

    [Fact]
    public void ArenaStartsTheCountThenTheWaveWithEnemiesTimeAndScore()
    {
        StartFromArena();
        Assert.StartsWith("Zombie3D_1_200", Application.loadedLevelName);
        Assert.Same(Scene.GetEndlessCtrl(), Object.FindObjectOfType<EndlessModeCtrl>());
        Assert.NotNull(GameHost.Page<UIInGame>(UIPage.UIInGame));
        Assert.Equal("WAVE 1 START", Hud.desc.text);
        Assert.Equal("8", Hud.enemyNum.text);
        Assert.Equal("60", Hud.timeLabel.text);
        // A label is appended only when its text differs from what ends the string, so each shown
        // value is recorded once: 3, 2, 1, START gives "321START".
        string counts = "";
        int frames = 0;
        while (Object.FindObjectsOfType<Enemy>().Length == 0)
        {
            GameHost.Frames(1);
            frames++;
            if (Hud.countLabel.gameObject.activeSelf && !counts.EndsWith(Hud.countLabel.text))
            {
                counts += Hud.countLabel.text;
            }
        }
        Assert.Equal("321START", counts);
        // The count must last between 180 and 360 frames before the first enemy appears.
        Assert.InRange(frames, 3 * 60, 6 * 60);
        // The wave timer counts down from 60, so 10 seconds later it reads 50.
        GameHost.Seconds(10f);
        Assert.Equal("50", Hud.timeLabel.text);
        // Three kills take the remaining count from 8 to 5 and score 10 each, giving 30; the wave
        // is not over, so no account page opens.
        Kill(3);
        Assert.Equal("5", Hud.enemyNum.text);
        Assert.Equal("30", Hud.scoreLabel.text);
        Assert.Null(Account);
    }

    [Fact]
    public void ClearedWavesPayCountUpAndGoOnUntilBackInTheArena()
    {
        StartFromArena();
        int cash = State.Cash;
        int dia = State.Diamond;
        Kill(8);
        UIEndlessAccount account = Account;
        Assert.True(account.btnNext.activeSelf);
        Assert.False(account.btnRetry.activeSelf);
        Assert.Equal("+80", account.addScoreLabel.text);
        // Clearing wave 1 adds 8 + 150 = 158 cash; pressing double later adds the same 158 again,
        // giving cash + 316.
        Assert.Equal(cash + 8 + 150, State.Cash);
        Assert.Equal(dia + int.Parse(account.textMissionDia.text), State.Diamond);
        Assert.Equal(account.textMissionDia.text != "0", account.textMissionDia.gameObject.activeSelf);
        // The account score counts up to 80 over time: after 1.5 s it is partway, and by 3.5 s it
        // is 80 with the pending "+0".
        GameHost.Seconds(1.5f);
        Assert.InRange(int.Parse(account.scoreLabel.text), 1, 79);
        GameHost.Seconds(2f);
        Assert.Equal("80", account.scoreLabel.text);
        Assert.Equal("+0", account.addScoreLabel.text);

        GameHost.Press(account, "Panel/BtnDouble");
        Assert.Equal(cash + 2 * 158, State.Cash);
        Assert.False(account.btnDouble.interactable);

        GameHost.Press(account, "Panel/BtnNext");
        Assert.Null(Account);
        // Wave 2 brings 10 enemies, and the HUD score starts again from 0 while the running total
        // keeps 80.
        Assert.Equal("WAVE 2 START", Hud.desc.text);
        Assert.Equal("10", Hud.enemyNum.text);
        Assert.Equal("0", Hud.scoreLabel.text);
        Kill(10);
        Assert.Equal("+100", Account.addScoreLabel.text);
        // The total is 80 from wave 1 plus 100 from wave 2.
        Assert.Equal(180, Scene.EndLessTotalScore);

        GameHost.Press(Account, "Panel/BtnBack");
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 1.5f);
        Assert.Equal("Main", Application.loadedLevelName);
        // After the restart, the saved best score 180 and completed wave 2 are read back, and the
        // level page shows the arena at level 2.
        GameHost.Restart();
        Assert.Equal(180, State.endlessModeScore);
        Assert.Equal(2, State.endlessModeCompleteWave);
        Mgr.HideUI(UIPage.UICover);
        UILevel level = (UILevel)Mgr.ShowUI(UIPage.UILevel);
        Assert.Equal("LEVEL 2", level.arenaLevel.text);
        GameHost.Press(level, "btnArena");
        Assert.Equal("600", GameHost.Page<UIArena>(UIPage.UIArena).cashText.text);
    }

    [Fact]
    public void ReviveRunningOutOrTimeUpFailsAndRetryStartsAgain()
    {
        StartFromArena();
        Kill(2);
        // Two kills scored 20, but a failed wave adds nothing, so both totals stay 0.
        Scene.GetPlayer().OnHit(1000f);
        string time = Hud.timeLabel.text;
        // The test expects the timer to stay frozen after death, no revive page after 5.5 s, and
        // an account that offers retry but not next.
        GameHost.Seconds(5.5f);
        Assert.Equal(time, Hud.timeLabel.text);
        Assert.Null(GameHost.Page<UIRevive>(UIPage.UIRevive));
        Assert.True(Account.btnRetry.activeSelf);
        Assert.False(Account.btnNext.activeSelf);
        Assert.Equal(0, Scene.EndLessTotalScore);
        Assert.Equal(0, State.endlessModeScore);

        GameHost.Press(Account, "Panel/BtnRetry");
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 1.5f);
        Assert.Null(Account);
        Assert.Equal("8", Hud.enemyNum.text);
        Assert.Equal("0", Hud.scoreLabel.text);
        GameHost.Seconds(8f);
        // Stopping the enemies leaves the 60 s timer as the only way to fail. The count before the
        // wave takes 3 to 6 s, so time-up falls between 63 s (8 + 55) and 66 s.
        Scene.StopAllEnemy();
        GameHost.Seconds(55f);
        Assert.Null(Account);
        GameHost.Seconds(3f);
        Assert.True(Account.btnRetry.activeSelf);
    }

    [Fact]
    public void EveryFifteenthKillOpensALuckyBoxBuffFor30Seconds()
    {
        StartFromArena();
        // Wave 1's 8 kills plus 6 in wave 2 make 14, one short of the lucky box.
        Kill(8);
        GameHost.Press(Account, "Panel/BtnNext");
        Kill(6);
        Player player = Scene.GetPlayer();
        Assert.Equal(BuffType.NONE, player.Buff);
        Kill(1);
        // Stopping the enemies keeps any stray hit from changing HP during the check below.
        Scene.StopAllEnemy();
        Assert.NotEqual(BuffType.NONE, player.Buff);
        Assert.True(Hud.buffRoot.activeSelf);
        float hp = player.GetHp();
        player.OnHit(10f);
        // An ARMOR buff halves the 10 damage to 5; any other buff leaves it at 10.
        Assert.Equal(player.Buff == BuffType.ARMOR ? 5f : 10f, hp - player.GetHp());
        GameHost.Seconds(15f);
        // Halfway through the 30 s buff the slider reads about 0.5, and at 30.1 s the buff and its
        // HUD are gone.
        Assert.InRange(Hud.buffSlider.value, 0.45f, 0.55f);
        GameHost.Seconds(15.1f);
        Assert.Equal(BuffType.NONE, player.Buff);
        Assert.False(Hud.buffRoot.activeSelf);
    }
}
