/*
 * Drives the menu framework and its pages through a booted game host by pressing buttons and keys
 * and advancing frames or seconds, then checks the page registry, the game state and saved prefs.
 * Each test starts with GameHost.Boot, and some call GameHost.Restart to prove that a value
 * survives a restart. Pages are opened through UIMgr.ShowUI with optional int parameters, looked
 * up with GetUI and closed with HideUI or their own buttons, while Back stands for the Escape key.
 * Timing matters throughout, so many steps wait past a fade, a delay or a cooldown before
 * asserting.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zombie3D;

/// <summary>
/// The menu framework (UIMgr with BaseUI, the fader, sounds) and the menu pages, run from the start.
/// </summary>
public class MenuTests
{
    /// <summary>
    /// The UIMgr singleton through which every test shows, finds and hides pages.
    /// </summary>
    static UIMgr Mgr { get { return Singleton<UIMgr>.Instance; } }

    /// <summary>
    /// Fetched again on every use, so no test holds a GameState reference across a Restart.
    /// </summary>
    static GameState State { get { return GameApp.GetInstance().GetGameState(); } }

    /// <summary>
    /// Waits 0.6 s first because the back key is ignored within 0.5 s of the previous press, then
    /// presses Escape and runs one frame so the key is handled.
    /// </summary>
    static void Back()
    {
        GameHost.Seconds(0.6f);
        FrameDriver.PressKey(KeyCode.Escape);
        GameHost.Frames(1);
    }

    /// <summary>
    /// Casts ShowUI's BaseUI to the page's concrete type, so a wrong T throws an
    /// InvalidCastException.
    /// </summary>
    static T Show<T>(UIPage page, params int[] param) where T : BaseUI
    {
        return (T)Mgr.ShowUI(page, param);
    }

    [Fact]
    public void BackKeyGoesToTheNewestPageThatAcceptsIt()
    {
        GameHost.Boot();
        // UIExit is older and UIUnlockModel newer but refuses the back key, so Back must skip it
        // and close UIExit instead.
        Mgr.ShowUI(UIPage.UIExit);
        Mgr.ShowUI(UIPage.UIUnlockModel, 1).acceptBackKey = false;
        Back();
        Assert.Null(Mgr.GetUI(UIPage.UIExit));
        Assert.NotNull(Mgr.GetUI(UIPage.UIUnlockModel));

        // Ignored within 0.5 s of the last press and while a fade plays.
        Mgr.ShowUI(UIPage.UISetting);
        // This press comes right after Back's own press, inside the 0.5 s window, so it is ignored
        // and UISetting stays open.
        FrameDriver.PressKey(KeyCode.Escape);
        GameHost.Frames(1);
        Assert.NotNull(Mgr.GetUI(UIPage.UISetting));
        // During the 2 s fade Back does nothing, and once the fade ends the same key closes
        // UISetting.
        FadeAnimationScript.GetInstance().FadeInBlack(2f, null);
        Back();
        Assert.NotNull(Mgr.GetUI(UIPage.UISetting));
        GameHost.Seconds(2);
        Back();
        Assert.Null(Mgr.GetUI(UIPage.UISetting));

        // With UIUnlockModel gone, the test expects the frame step after this Back to return
        // false.
        Mgr.HideUI(UIPage.UIUnlockModel);
        Back();
        Assert.False(FrameDriver.Step(1f / 60f));
    }

    [Fact]
    public void ShowAndHideKeepTheBookkeeping()
    {
        GameHost.Boot();
        // A second ShowUI of an open page returns another instance, but the registry keeps the
        // first one.
        BaseUI first = Mgr.ShowUI(UIPage.UIExit);
        BaseUI second = Mgr.ShowUI(UIPage.UIExit);
        Assert.Same(first, Mgr.GetUI(UIPage.UIExit));
        int closed = 0;
        first.SetOnCloseCallBack(() => closed++);
        // Pressing No runs the close callback exactly once, destroys the page (a destroyed Unity
        // object compares false) and removes it from the registry.
        GameHost.Press(first, "No");
        Assert.Equal(1, closed);
        Assert.False(first);
        Assert.Null(Mgr.GetUI(UIPage.UIExit));

        // A page destroyed by other means leaves the registry too, and the untracked copy
        // leaves nothing behind.
        UnityEngine.Object.Destroy(second.gameObject);
        // Destroy is deferred to the end of the frame, so a frame runs before checking that the
        // registry dropped the page while the cover stays listed.
        BaseUI panel = Mgr.ShowUI(UIPage.UIAchievementPanel);
        UnityEngine.Object.Destroy(panel.gameObject);
        GameHost.Frames(1);
        Assert.Null(Mgr.GetUI(UIPage.UIAchievementPanel));
        Assert.NotNull(Mgr.GetUI(UIPage.UICover));

        // A scene load clears both the gift page and the cover from the registry.
        Mgr.ShowUI(UIPage.UIGift, 1);
        Application.LoadLevel("Blank");
        GameHost.Frames(1);
        Assert.Null(Mgr.GetUI(UIPage.UIGift));
        Assert.Null(Mgr.GetUI(UIPage.UICover));
    }

    [Fact]
    public void FadeCallsBackAtTheEndAndClearsAfterASceneLoad()
    {
        GameHost.Boot();
        FadeAnimationScript fade = FadeAnimationScript.GetInstance();
        int done = 0;
        // The first fade ends at 0.3 s and its callback starts a second 0.3 s fade, so done is 0
        // at 0.2 s, 1 at 0.4 s with the animation still running, and 2 at 0.8 s with it stopped.
        fade.FadeInBlack(0.3f, () =>
        {
            done++;
            fade.FadeOutBlack(0.3f, () => done++);
        });
        GameHost.Seconds(0.2f);
        Assert.Equal(0, done);
        Assert.True(fade.enableAlphaAnimation);
        GameHost.Seconds(0.2f);
        Assert.Equal(1, done);
        Assert.True(fade.enableAlphaAnimation);
        GameHost.Seconds(0.4f);
        Assert.Equal(2, done);
        Assert.False(fade.enableAlphaAnimation);
        // The overload without a duration uses DefaultFadeTime: there is no callback 0.1 s before
        // it ends, the callback has run 0.1 s after, and the image is fully opaque.
        fade.FadeInBlack(() => done++);
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime - 0.1f);
        Assert.Equal(2, done);
        GameHost.Seconds(0.2f);
        Assert.Equal(3, done);
        Assert.Equal(1f, fade.GetComponent<Image>().color.a);

        // After a scene load the same fader instance survives and its alpha is back to 0, and Back
        // still closes a newly shown page.
        Mgr.SetUIEnable(false);
        Application.LoadLevel("Blank");
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 0.1f);
        Assert.Same(fade, FadeAnimationScript.GetInstance());
        Assert.Equal(0f, fade.GetComponent<Image>().color.a);
        Mgr.ShowUI(UIPage.UIExit);
        Back();
        Assert.Null(Mgr.GetUI(UIPage.UIExit));
    }

    [Fact]
    public void SignInGivesTodaysRewardOnceAndMovesOnWithTheDays()
    {
        GameHost.Boot();
        UISign sign = Show<UISign>(UIPage.UISign);
        // day(i) returns the Button child of the i-th DayReward on the sign page.
        Func<int, Button> day = i => sign.GetComponentsInChildren<DayReward>()[i].transform.Find("Button").GetComponent<Button>();
        Assert.True(day(0).interactable);
        Assert.False(day(1).interactable);
        // The close button stays hidden until today's reward is claimed.
        Assert.False(sign.btnclose.activeSelf);
        int cash = State.Cash;
        // Day one grants 500 cash, opens UIGetReward and reveals the close button.
        day(0).onClick.Invoke();
        Assert.Equal(cash + 500, State.Cash);
        Assert.NotNull(Mgr.GetUI(UIPage.UIGetReward));
        Assert.True(sign.btnclose.activeSelf);
        GameHost.Press(sign, "btnclose");

        sign = Show<UISign>(UIPage.UISign);
        // On reopening, the claimed day reads RECEIVED and all seven buttons are disabled, so the
        // reward cannot be taken twice.
        Assert.Equal("RECEIVED", sign.GetComponentsInChildren<DayReward>()[0].DayNum.text);
        for (int i = 0; i < 7; i++)
        {
            Assert.False(day(i).interactable);
        }

        // The next day the second reward, a gun, is today's.
        PlayerPrefs.SetString("seven_day_login_record_date", DateTime.Now.AddDays(-1).ToString());
        // The prefs are saved before the restart so the backdated date is read back on boot.
        PlayerPrefs.Save();
        GameHost.Restart();
        sign = Show<UISign>(UIPage.UISign);
        Assert.True(day(1).interactable);
        Assert.Equal(WeaponExistState.NotOwned, State.GetWeaponByName("AK47").Exist);
        day(1).onClick.Invoke();
        Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName("AK47").Exist);

        // After the seventh reward the page, with nothing to get and no close, no longer opens.
        SignManager.Instance.nAlreadyLoginDayNum = 8;
        PlayerPrefs.SetString("seven_day_login_record_date", DateTime.Now.AddDays(-1).ToString());
        GameHost.Restart();
        Mgr.ShowUI(UIPage.UISelectGun, 0, 0);
        GameHost.Seconds(0.6f);
        Assert.Null(Mgr.GetUI(UIPage.UISign));
    }

    [Fact]
    public void AchievementRewardIsClaimedOnce()
    {
        GameHost.Boot();
        Mgr.HideUI(UIPage.UICover);
        // Ten lottery draws fill achievement 4 to 10/10, and the level page shows its red point.
        State.lotteryTimes = 10;
        UILevel level = Show<UILevel>(UIPage.UILevel);
        Assert.True(level.achievementRedPoint.activeSelf);

        GameHost.Press(level, "Achievement");
        UIAchievementPanel panel = GameHost.Page<UIAchievementPanel>(UIPage.UIAchievementPanel);
        Assert.Equal("10/10", panel.achieveProgress[4].text);
        Assert.True(panel.btnGet[4].interactable);
        Assert.False(panel.btnGet[0].interactable);
        int dia = State.Diamond;
        // The second press adds nothing: the diamonds rise by exactly 10 and the got mark shows.
        GameHost.Press(panel, "btnGet4");
        GameHost.Press(panel, "btnGet4");
        Assert.Equal(dia + 10, State.Diamond);
        Assert.True(panel.gotMark[4].activeSelf);
        GameHost.Press(panel, "Close");
        // Closing the panel after the claim clears the red point, and after a Restart the claim is
        // still recorded.
        Assert.False(level.achievementRedPoint.activeSelf);

        GameHost.Restart();
        Assert.True(AchievementInfoManager.Instance.IsClaimed(4));
    }

    [Fact]
    public void CoverSharesOncePerDayAndStartsToTheGunScreen()
    {
        GameHost.Boot();
        UICover cover = GameHost.Page<UICover>(UIPage.UICover);
        int dia = State.Diamond;
        // Sharing grants 5 diamonds and hides the button, which stays hidden even after
        // RefreshPage.
        GameHost.Press(cover, "btnShare");
        Assert.Equal(dia + 5, State.Diamond);
        Assert.False(cover.btnShare.activeSelf);
        cover.RefreshPage();
        Assert.False(cover.btnShare.activeSelf);

        // Setting and Achievement can be open at the same time.
        GameHost.Press(cover, "Setting");
        GameHost.Press(cover, "Achievement");
        Assert.NotNull(Mgr.GetUI(UIPage.UISetting));
        Assert.NotNull(Mgr.GetUI(UIPage.UIAchievementPanel));

        // Start keeps the cover for at least 1.5 s, and by 3 s it is replaced by UISelectGun with
        // UISign on top.
        GameHost.Press(cover, "Start");
        GameHost.Seconds(1.5f);
        Assert.NotNull(Mgr.GetUI(UIPage.UICover));
        GameHost.Seconds(1.5f);
        Assert.Null(Mgr.GetUI(UIPage.UICover));
        Assert.NotNull(Mgr.GetUI(UIPage.UISelectGun));
        Assert.NotNull(Mgr.GetUI(UIPage.UISign));
    }

    [Fact]
    public void LevelPageUnlocksModesAndStartsLevels()
    {
        GameHost.Boot();
        // Completing levels 1 to 6 and unlocking 7 makes the level page pop UIUnlockModel for
        // REWARD, put NEW on mode tab 1 but not tab 3, and select 7 of 30.
        for (int i = 1; i <= 6; i++)
        {
            State.CompleteLevel(i);
            State.UnlockLevel(i + 1);
        }
        Mgr.HideUI(UIPage.UICover);
        UILevel level = Show<UILevel>(UIPage.UILevel);
        Assert.Equal("REWARD", GameHost.Page<UIUnlockModel>(UIPage.UIUnlockModel).modeName.text);
        Assert.True(level.modeSelect[1].imageNew.activeSelf);
        Assert.False(level.modeSelect[3].imageNew.activeSelf);
        Assert.Equal("7/30", level.levelNum.text);

        // Prev goes to 6, and Next twice stops at 7, so Next goes no further than the highest
        // unlocked level.
        GameHost.Press(level, "Prev");
        Assert.Equal(6, DynamicData.Instance.SelectLevel);
        GameHost.Press(level, "Next");
        GameHost.Press(level, "Next");
        Assert.Equal(7, DynamicData.Instance.SelectLevel);

        // Level 7 needs more fire power than the starting guns have.
        GameHost.Press(level, "Start");
        UIForceTip forceTip = GameHost.Page<UIForceTip>(UIPage.UIForceTip);
        GameHost.Press(forceTip, "No");
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 0.1f);
        Assert.Equal("loading", Application.loadedLevelName);
        GameHost.Seconds(1.1f);
        Assert.StartsWith("Zombie3D_1_7", Application.loadedLevelName);
    }

    /// <summary>
    /// Builds a mode tab with a hidden NEW image; the object stays inactive until mode and imageNew
    /// are set, because Unity does not call Awake or OnEnable on a component added to an inactive
    /// object until the object is activated.
    /// </summary>
    static ModeUnlockLogic NewBadge(GameMode mode)
    {
        GameObject go = new GameObject("ModeTab");
        go.SetActive(false);
        ModeUnlockLogic badge = go.AddComponent<ModeUnlockLogic>();
        badge.mode = mode;
        badge.imageNew = new GameObject("New");
        badge.imageNew.SetActive(false);
        go.SetActive(true);
        return badge;
    }

    [Fact]
    public void LevelButtonsAndTheModeAndDailyBadges()
    {
        GameHost.Boot();
        State.UnlockLevel(2);
        UILevel level = Show<UILevel>(UIPage.UILevel);
        // A level button built by hand: OnLevelPressed selects its id and updates the level label,
        // and OnSelectLevel shows the selected image only when the argument equals its id.
        LevelBtn btn = new GameObject("Level2").AddComponent<LevelBtn>();
        btn.id = 2;
        btn.uiLevel = level;
        btn.selected = new GameObject("Selected").AddComponent<Image>();

        btn.OnLevelPressed();
        Assert.Equal(2, DynamicData.Instance.SelectLevel);
        Assert.Equal("2/30", level.levelNum.text);
        btn.OnSelectLevel(2);
        Assert.True(btn.selected.gameObject.activeSelf);
        btn.OnSelectLevel(1);
        Assert.False(btn.selected.gameObject.activeSelf);

        // Unlocking level 4 opens REWARD: the first tab that wakes shows NEW, a later one does not.
        State.UnlockLevel(4);
        Assert.True(NewBadge(GameMode.REWARD).imageNew.activeSelf);
        Assert.False(NewBadge(GameMode.REWARD).imageNew.activeSelf);
        Assert.False(NewBadge(GameMode.DEFEND).imageNew.activeSelf);

        // The daily red point lets go of the manager when it is destroyed.
        Assert.NotNull(DailyTaskMgr.Instance.RefreshDayMissionBtn);
        UnityEngine.Object.Destroy(level.GetComponentInChildren<DayMissionPointLogic>());
        GameHost.Frames(1);
        Assert.Null(DailyTaskMgr.Instance.RefreshDayMissionBtn);
    }

    [Fact]
    public void LevelPageModesAndShortcuts()
    {
        GameHost.Boot();
        Mgr.HideUI(UIPage.UICover);
        UILevel level = Show<UILevel>(UIPage.UILevel);
        // The 1.1 s wait lets the reward mode report ready, and DEFEND then targets the
        // Zombie3D_1_300 scenes.
        GameHost.Seconds(1.1f);
        Assert.True(level.GetIsRewardModeReady());
        GameHost.Press(level, "Modes/DEFEND");
        GameHost.Press(level, "Start");
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 0.1f);
        Assert.StartsWith("Zombie3D_1_300", DynamicData.Instance.targetScene);

        GameHost.Restart();
        Mgr.HideUI(UIPage.UICover);
        level = Show<UILevel>(UIPage.UILevel);
        // A fresh REWARD run targets the Zombie3D_1_100 scenes.
        GameHost.Press(level, "Modes/REWARD");
        GameHost.Press(level, "Start");
        GameHost.Seconds(FadeAnimationScript.DefaultFadeTime + 0.1f);
        Assert.StartsWith("Zombie3D_1_100", DynamicData.Instance.targetScene);

        // The reward mode then cools down.
        GameHost.Restart();
        Mgr.HideUI(UIPage.UICover);
        level = Show<UILevel>(UIPage.UILevel);
        // After one reward run the mode is not ready after a restart, its countdown shows, and
        // Start only shows the tip.
        GameHost.Seconds(1.1f);
        Assert.False(level.GetIsRewardModeReady());
        Assert.True(level.rewardTime.gameObject.activeSelf);
        GameHost.Press(level, "Modes/REWARD");
        GameHost.Press(level, "Start");
        Assert.True(level.tip.activeSelf);

        // Each shortcut opens its own page, and each is hidden again in the loop.
        GameHost.Press(level, "btnArena");
        GameHost.Press(level, "btnDaily");
        GameHost.Press(level, "btnLottery");
        GameHost.Press(level, "Vip");
        foreach (UIPage page in new[] { UIPage.UIArena, UIPage.UIDaily, UIPage.UILottery, UIPage.UIBuyVip })
        {
            Assert.NotNull(Mgr.GetUI(page));
            Mgr.HideUI(page);
        }
        // Recommend swaps the level page for UISelectGun within 0.4 s.
        GameHost.Press(level, "btnRecommend");
        GameHost.Seconds(0.4f);
        Assert.Null(Mgr.GetUI(UIPage.UILevel));
        Assert.NotNull(Mgr.GetUI(UIPage.UISelectGun));
    }

    [Fact]
    public void ShopAndTipPagesGrantAndClose()
    {
        GameHost.Boot();
        Mgr.HideUI(UIPage.UICover);
        UIShangCheng shop = Show<UIShangCheng>(UIPage.UIShop);
        Assert.Equal("$6", shop.priceLabel[0].text);
        int dia = State.Diamond;
        // The first two packs together add 122 diamonds, and the money panel shows the new total
        // at once.
        GameHost.Press(shop, "Buy0");
        GameHost.Press(shop, "Buy1");
        Assert.Equal(dia + 122, State.Diamond);
        Assert.Equal(State.Diamond.ToString(), shop.GetComponentInChildren<UIMoneyPanel>().DiaNum.text);
        // The purchase opens UIGetReward, which is dismissed with Get before Back closes the shop.
        GameHost.Press(GameHost.Page<UIGetReward>(UIPage.UIGetReward), "Get");
        GameHost.Press(shop, "Back");
        Assert.Null(Mgr.GetUI(UIPage.UIShop));

        // A cash shortfall of 100000 offers 120000, and Shop grants that amount.
        State.needGot = 100000;
        UINeedBuy needBuy = Show<UINeedBuy>(UIPage.UINeedBuy, (int)TipType.CASH);
        Assert.Equal("120000", needBuy.btnText2.text);
        int cash = State.Cash;
        GameHost.Press(needBuy, "Shop");
        Assert.Equal(cash + 120000, State.Cash);
        Mgr.HideUI(UIPage.UIGetReward);

        dia = State.Diamond;
        // The ad grants 3 diamonds and shows a UIShowTip that is gone by 2.5 s.
        GameHost.Press(Show<UINotEnough>(UIPage.UINotEnough, (int)TipType.DIAMOND), "Ad");
        Assert.Equal(dia + 3, State.Diamond);
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<UIShowTip>());
        GameHost.Seconds(2.5f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<UIShowTip>());
        // For cash, Shop replaces the not-enough page with the shop.
        GameHost.Press(Show<UINotEnough>(UIPage.UINotEnough, (int)TipType.CASH), "Shop");
        Assert.Null(Mgr.GetUI(UIPage.UINotEnough));
        Assert.NotNull(Mgr.GetUI(UIPage.UIShop));

        dia = State.Diamond;
        // Buying VIP grants 40 diamonds and sets the VIP flag.
        GameHost.Press(Show<UIBuyVip>(UIPage.UIBuyVip), "Buy");
        Assert.Equal(dia + 40, State.Diamond);
        Assert.True(GMGSDK.GMGSDK.IsVIP);

        // With parameter 1 the gift page shows its ad panel, not the gun panel.
        UIGift gift = Show<UIGift>(UIPage.UIGift, 1);
        Assert.True(gift.panelAD.activeSelf);
        Assert.False(gift.panelGun.activeSelf);
        GameHost.Press(gift, "Close");
        Assert.Null(Mgr.GetUI(UIPage.UIGift));
    }

    [Fact]
    public void SettingsAreSaved()
    {
        GameHost.Boot();
        UISetting setting = Show<UISetting>(UIPage.UISetting);
        Assert.NotEqual("100%", setting.text1.text);
        // The slider labels read as percentages, so 1 is 100% and 0.5 is 50%.
        setting.slider1.value = 1f;
        setting.slider2.value = 0.5f;
        Assert.Equal(new[] { "100%", "50%" }, new[] { setting.text1.text, setting.text2.text });
        setting.music.isOn = false;
        setting.effect.isOn = false;
        // Resume applies the settings: slider1 at 1 gives a camera swing speed of 10, music off
        // mutes the main camera's AudioSource, and effects off makes PlayEffect return null.
        GameHost.Press(setting, "Resume");
        Assert.Equal(10f, State.cameraSwingSpeed);
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        Assert.Null(SoundManager.Instance.PlayEffect(ResourceConfigScript.Instance.btnAudio));

        // After a restart the mute, slider and toggles are restored from saved settings.
        GameHost.Restart();
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        setting = Show<UISetting>(UIPage.UISetting);
        Assert.Equal(1f, setting.slider1.value);
        Assert.False(setting.music.isOn);
        Assert.False(setting.effect.isOn);
        // Music is switched on, but Quit leaves MusicOn false, unlike Resume.
        setting.music.isOn = true;
        GameHost.Press(setting, "Quit");
        Assert.False(SoundManager.Instance.MusicOn);
    }
}
