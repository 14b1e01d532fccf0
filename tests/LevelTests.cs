/*
 * Plays normal levels inside scenes built for the test and checks the HUD, input, enemies, goals
 * and the pages that follow. StartLevel boots the game and sets the level, the tutorial flag and
 * the mode. It then hooks scene building so the level scene gets a LevelCtrl made here, with the
 * chosen goal and spawners, before loading and giving it four frames to start. Input comes from
 * FrameDriver touches or direct pointer events. Time comes from GameHost frames and seconds. Pages
 * are reached through GameHost.Page, which reads null once a page has closed.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;
using Zombie3D;

/// <summary>
/// Levels: the start, the HUD, enemies, the goals, pause, revive, fail and complete.
/// </summary>
public class LevelTests
{
    /// <summary>
    /// Boots and loads level n, its scene holding a LevelCtrl with the goal and one spawner per
    /// entry (count enemies of a type from a grave at z), as a Unity level scene would.
    /// </summary>
    static LevelCtrl StartLevel(int level, LevelTarget target, int targetNum, params (EnemyType type, int count, float z)[] spawns)
    {
        GameHost.Boot();
        // The tutorial runs only on level 1, so every other level is marked as having finished it.
        DynamicData.Instance.teachFinished = level != 1;
        DynamicData.Instance.SelectLevel = level;
        DynamicData.Instance.gameMode = GameMode.NORMAL;
        FrameDriver.SceneBuilder = scene =>
        {
            Scenes.Build(scene);
            // Only level scenes get the built LevelCtrl; other scenes such as Main or loading are
            // left as they are built.
            if (!scene.StartsWith("Zombie3D_"))
                return;
            Object.DestroyImmediate(GameObject.Find("LevelCtrl"));
            GameObject go = new GameObject("LevelCtrl");
            // The object stays inactive until the goal and spawners are set, because Unity runs a
            // component's Awake and OnEnable only once its object is active.
            go.SetActive(false);
            LevelCtrl ctrl = go.AddComponent<LevelCtrl>();
            ctrl.teachObject = GameObject.Find("Canvas");
            ctrl.teachObject.AddComponent<Animation>();
            ctrl.target = target;
            ctrl.targetNum = targetNum;
            ctrl.enemySpawn = new List<BaseEnemySpawn>();
            for (int i = 0; i < spawns.Length; i++)
            {
                ctrl.enemySpawn.Add(NewSpawner("Spawn" + i, spawns[i].type, spawns[i].count, spawns[i].z));
            }
            go.SetActive(true);
        };
        Application.LoadLevel("Zombie3D_1_" + level);
        // Four frames let the loaded scene start the player, HUD and controller before the caller
        // asserts.
        GameHost.Frames(4);
        return GameObject.Find("LevelCtrl").GetComponent<LevelCtrl>();
    }

    /// <summary>
    /// A spawner of count enemies of a type from a grave at z.
    /// </summary>
    static EnemySpawnTrigger NewSpawner(string name, EnemyType type, int count, float z)
    {
        EnemySpawnTrigger trigger = new GameObject(name).AddComponent<EnemySpawnTrigger>();
        (trigger.relatedGrave = new GameObject("Grave").transform).position = new Vector3(0, 0, z);
        trigger.relatedDoors = new List<Transform>();
        // Both trigger lists point at the same empty list, so the spawner has no wave start or end
        // objects.
        trigger.waveStartTrigger = trigger.waveEndTrigger = new List<GameObject>();
        trigger.enemySpawns = new List<EnemySpawn> { new EnemySpawn { type = type, count = count } };
        return trigger;
    }

    static GameScene Scene { get { return GameApp.GetInstance().GetGameScene(); } }
    static GameState State { get { return GameApp.GetInstance().GetGameState(); } }
    static UIInGame Hud { get { return GameHost.Page<UIInGame>(UIPage.UIInGame); } }
    static Enemy[] Enemies { get { return Object.FindObjectsOfType<Enemy>(); } }

    static Weapon Gun(int slot)
    {
        // Maps an equip slot to the weapon list through the slot-to-weapon map, so Gun(0) is
        // whatever the first slot holds.
        return State.GetWeapons()[State.GetRectToWeaponMap()[slot]];
    }

    [Fact]
    public void LoadingALevelSceneStartsPlayerCameraMissionsAndHud()
    {
        GameHost.Boot();
        DynamicData.Instance.SelectLevel = 3;
        // Loading goes through the loading scene, which moves on to targetScene by itself within
        // the 2 s waited.
        DynamicData.Instance.targetScene = "Zombie3D_1_3";
        Application.LoadLevel("loading");
        GameHost.Seconds(2);
        Assert.Equal("Zombie3D_1_3", Application.loadedLevelName);
        Player player = GameObject.Find("Player").GetComponent<Player>();
        Assert.Same(player, Scene.GetPlayer());
        Assert.Equal(State.GetRectToWeaponMap(), player.GetEquipWeaponsID());
        Assert.Same(Camera.main.GetComponent<BaseCameraScript>(), Scene.GetCamera());
        Assert.Equal(State.cameraSwingSpeed, Scene.GetCamera().cameraSwingSpeed);
        Assert.NotNull(Singleton<MissionMgr>.Instance.curMission);
        Assert.Equal(Gun(0).Charger.ToString(), Hud.curBullet.text);
        Assert.Equal(Gun(0).Charger.ToString(), Hud.maxBullet.text);
        Assert.Equal(GameApp.GetInstance().GetGameConfig().GetLevelCfg(3).mission, Hud.missionDesc.text);
        Assert.True(Hud.teachShoot.activeSelf);
        Assert.False(Hud.bloodImage.activeSelf || Hud.reloadSlider.gameObject.activeSelf || Hud.npcHp.activeSelf);

        Application.LoadLevel("Main");
        GameHost.Frames(2);
        // After Main loads, the game scene is gone.
        Assert.True(Scene == null);
    }

    [Fact]
    public void HudShootsTheNearestEnemyReloadsSwitchesGunsAndShowsRadar()
    {
        StartLevel(3, LevelTarget.KILL_ENEMY, 50, (EnemyType.E_ZOMBIE, 1, 4f), (EnemyType.E_TANK, 1, 9f));
        GameHost.Frames(1);
        // The first radar mark sits at (0, radarRadius), the top edge of the radar, for an enemy
        // straight ahead.
        Assert.Equal(new Vector2(0, Hud.radarRadius), Hud.enemyRadarTemplete.transform.parent.Find("Enemy(Clone)").GetComponent<RectTransform>().anchoredPosition);

        // Finger 1 on the left works the move stick and finger 0 on the right fires; the stick
        // moves from (300,200) to (350,260), so the thumb offset is (50,60).
        FrameDriver.Touch(1, new Vector2(300, 200), TouchPhase.Began);
        FrameDriver.Touch(0, new Vector2(1000, 300), TouchPhase.Began);
        GameHost.Frames(1);
        FrameDriver.Touch(1, new Vector2(350, 260), TouchPhase.Moved);
        GameHost.Seconds(1);
        FrameDriver.Touch(0, new Vector2(1000, 300), TouchPhase.Ended);
        GameHost.Frames(1);
        Assert.Equal(new Vector2(50, 60), Scene.GetPlayer().InputController.moveThumbPos);
        Assert.Equal(1, DynamicData.Instance.KillNum);
        // One second of fire kills the nearer zombie at z = 4 and leaves the tank at z = 9. At
        // least 5 shots but not the whole clip were used.
        Assert.Equal(EnemyType.E_TANK, Assert.Single(Enemies).enemyType);
        int left = Gun(0).BulletCount;
        Assert.InRange(left, 1, Gun(0).Charger - 5);
        Assert.Equal(left.ToString(), Hud.curBullet.text);

        GameHost.Press(Hud, "BtnReload");
        // Halfway through the reload the slider reads about 0.5 and the clip is not refilled yet;
        // 0.05 s past the end it is full and the slider hides.
        GameHost.Seconds(Gun(0).Reload / 2);
        Assert.True(Hud.reloadSlider.gameObject.activeSelf);
        Assert.InRange(Hud.reloadSlider.value, 0.45f, 0.55f);
        Assert.Equal(left, Gun(0).BulletCount);
        GameHost.Seconds(Gun(0).Reload / 2 + 0.05f);
        Assert.False(Hud.reloadSlider.gameObject.activeSelf);
        Assert.False(Gun(0).IsReload);
        Assert.Equal(Gun(0).Charger.ToString(), Hud.curBullet.text);

        GameHost.Press(Hud, "BtnChangeGun");
        Assert.Equal(1, DynamicData.Instance.playerEquiGunIndex);
        Assert.Equal(Gun(1).Charger.ToString(), Hud.maxBullet.text);
        // After switching to slot 1, a single tap fires exactly one bullet.
        FrameDriver.Touch(0, new Vector2(700, 300), TouchPhase.Began);
        GameHost.Frames(1);
        Assert.Equal(Gun(1).Charger - 1, Gun(1).BulletCount);
    }

    [Fact]
    public void TutorialOnTheFirstLevelAndTrialGunOnTryGunLevel()
    {
        // On level 1 no enemy spawns and the move stick is locked until the tutorial's shooting
        // step is done.
        StartLevel(1, LevelTarget.KILL_ENEMY, 5, (EnemyType.E_ZOMBIE, 1, 30f));
        Assert.Empty(Enemies);
        Assert.True(Hud.teachShoot.activeSelf);
        Assert.False(Scene.GetPlayer().InputController.EnableMoveInput);
        // Two presses, at x 639 and x 640.
        Hud.OnPointerDown(new PointerEventData { position = new Vector2(639, 300) });
        Hud.OnPointerDown(new PointerEventData { position = new Vector2(640, 300) });
        GameHost.Seconds(3.1f);
        Assert.True(Hud.teachMove.activeSelf);
        Assert.True(Scene.GetPlayer().InputController.EnableMoveInput);
        // The tutorial's spawner releases its zombie within a few frames once movement is taught.
        GameHost.Frames(3);
        Assert.Single(Enemies);
        // The restart shows the finished tutorial was saved.
        GameHost.Restart();
        Assert.True(DynamicData.Instance.teachFinished);

        StartLevel(2, LevelTarget.KILL_ENEMY, 5);
        Assert.Equal(2, Hud.tryGunLevelID);
        // On the try-gun level the offer page opens after about a second and pauses time;
        // confirming closes it, resumes time and equips an owned UMP45 in the current slot.
        GameHost.Seconds(1.1f);
        Assert.Equal(0f, Time.timeScale);
        GameHost.Press(GameHost.Page<UITryGun>(UIPage.UITryGun), "Confirm");
        Assert.Null(GameHost.Page<UITryGun>(UIPage.UITryGun));
        Assert.Equal(1f, Time.timeScale);
        int slot = DynamicData.Instance.playerEquiGunIndex;
        Assert.Equal("UMP45", Gun(slot).Name);
        Assert.Equal(WeaponExistState.Owned, Gun(slot).Exist);
        Assert.Equal("UMP45", Hud.gunSprite.sprite.name);
        Assert.Equal(Gun(slot).Charger.ToString(), Hud.maxBullet.text);
    }

    [Theory]
    [InlineData(LevelTarget.KILL_ENEMY, 2)]
    [InlineData(LevelTarget.HEADSHOT, 2)]
    [InlineData(LevelTarget.KILL_BOSS, 1)]
    [InlineData(LevelTarget.SURVIVOR, 2)]
    [InlineData(LevelTarget.DEFEND, 2)]
    [InlineData(LevelTarget.CLEAR_LEVEL, 0)]
    public void EachGoalWinsTheLevel(LevelTarget target, int num)
    {
        // The boss goal gets a tank as the third enemy; the other goals get a third zombie.
        EnemyType last = target == LevelTarget.KILL_BOSS ? EnemyType.E_TANK : EnemyType.E_ZOMBIE;
        StartLevel(3, target, num, (EnemyType.E_ZOMBIE, 2, 30f), (last, 1, 30f));
        GameHost.Seconds(1);
        if (target == LevelTarget.SURVIVOR || target == LevelTarget.DEFEND)
        {
            // Timed goals with num 2 must not be won 1 + 2.5 + 2 - 1.2 = 4.3 s after start, but
            // must be won 0.3 s later, at 4.6 s.
            GameHost.Seconds(2.5f + num - 1.2f);
            Assert.Null(GameHost.Page<UIComplete>(UIPage.UIComplete));
            GameHost.Seconds(0.3f);
        }
        else
        {
            // Kill goals leave one enemy alive, so only the goal can win.
            foreach (Enemy enemy in Enemies)
            {
                // Clear-level kills everything. The boss goal kills the tank, plus zombies while
                // KillNum is under 1. The other kill goals stop at num kills.
                if (target == LevelTarget.CLEAR_LEVEL || enemy.enemyType == last && target == LevelTarget.KILL_BOSS || DynamicData.Instance.KillNum < num)
                    enemy.OnHit(5000, target == LevelTarget.HEADSHOT);
            }
            GameHost.Frames(1);
        }
        Assert.NotNull(GameHost.Page<UIComplete>(UIPage.UIComplete));
        // On a win the player and every enemy are disabled, and continuing goes back to the level
        // page.
        Assert.Equal(PlayingState.GameWin, Scene.PlayingState);
        Assert.False(Scene.GetPlayer().enabled);
        Assert.All(Enemies, e => Assert.False(e.enabled));
        GameHost.Press(GameHost.Page<UIComplete>(UIPage.UIComplete), "BtnContinue");
        GameHost.Seconds(3);
        Assert.NotNull(GameHost.Page<UILevel>(UIPage.UILevel));
    }

    [Fact]
    public void TimedGoalHoldsWhileThePlayerIsDead()
    {
        StartLevel(3, LevelTarget.SURVIVOR, 2);
        GameHost.Seconds(3);
        Scene.GetPlayer().OnHit(1000);
        GameHost.Seconds(3);
        Assert.Null(GameHost.Page<UIComplete>(UIPage.UIComplete));
        GameHost.Press(GameHost.Page<UIRevive>(UIPage.UIRevive), "BtnDiamond");
        GameHost.Seconds(2);
        Assert.NotNull(GameHost.Page<UIComplete>(UIPage.UIComplete));
    }

    [Fact]
    public void CompletePaysUnlocksCountsDoublesByVideoAndContinuesToMain()
    {
        StartLevel(3, LevelTarget.KILL_ENEMY, 1, (EnemyType.E_ZOMBIE, 1, 30f));
        int cash = State.Cash;
        GameHost.Seconds(1);
        // A winning headshot counts on the page.
        Enemies[0].OnHit(5000, true);
        UIComplete complete = GameHost.Page<UIComplete>(UIPage.UIComplete);
        // The expected total is the level reward plus 1 plus the 2 shown for the headshot; it is
        // paid at once and paid again by the double button.
        int total = State.GetLevelData(3).reward + 1 + 2;
        Assert.Equal("2", complete.levelHeadShot.text);
        Assert.Equal(total.ToString(), complete.levelTotal.text);
        Assert.Equal(cash + total, State.Cash);
        // Winning level 3 opens level 4 and counts one normal level and one zombie kill in the
        // daily tasks.
        Assert.NotEqual(0, State.GetLevelData(4).state);
        Assert.Equal(1, Singleton<DailyTaskMgr>.Instance.GetDailyTaskNum(DailyTask.NORMAL_LEVEL));
        Assert.Equal(1, Singleton<DailyTaskMgr>.Instance.GetDailyTaskNum(DailyTask.KILL_ZOMBIE));

        GameHost.Press(complete, "BtnDouble");
        Assert.Equal(cash + 2 * total, State.Cash);
        GameHost.Seconds(3);
        Assert.NotNull(GameHost.Page<UILevel>(UIPage.UILevel));
        // Back on the level page, the kill count has been reset.
        Assert.Equal(0, DynamicData.Instance.KillNum);
    }

    [Fact]
    public void EnemyDeathReportsCountsTasksHudSceneAndSpawner()
    {
        LevelCtrl ctrl = StartLevel(3, LevelTarget.KILL_ENEMY, 10, (EnemyType.E_ZOMBIE, 2, 30f));
        GameHost.Seconds(1);
        List<Enemy> killed = new List<Enemy>();
        Scene.OnEnemyKilled = killed.Add;
        Assert.Equal("Kill 10 zombies.", Hud.rewardMissionDesc.text);
        Enemy first = Enemies[0];
        // An elite (a chance the spawner rolls) has twice the HP.
        first.OnHit((first.isElite ? 2 : 1) * first.attr._hp - 1, false);
        // One HP short of death is not a kill; the next 1-point headshot finishes it.
        Assert.Equal(0, DynamicData.Instance.KillNum);
        first.OnHit(1, true);
        GameHost.Frames(1);
        // A destroyed Unity object compares equal to null with ==, although the C# reference is
        // still set.
        Assert.True(first == null);
        Assert.Equal(new[] { first }, killed);
        Assert.Equal(1, DynamicData.Instance.KillNum);
        Assert.Equal(1, DynamicData.Instance.HeadShotNum);
        Assert.Equal("1", Hud.headShotNum.text);
        // The reward mission shows 1 of its 10 kills.
        Assert.Equal("1/10", Hud.rewardMissionNum.text);
        Assert.Equal(1, Singleton<DailyTaskMgr>.Instance.GetDailyTaskNum(DailyTask.HEADSHOT));
        // The spawner stays in the list while it still has a live enemy.
        Assert.Single(ctrl.enemySpawn);

        Enemies[0].OnHit(5000, false);
        // Killing its last enemy removes the spawner. With no spawner left, the level completes
        // although only 2 of the 10 kills were made.
        Assert.Empty(ctrl.enemySpawn);
        Assert.Equal(2, Singleton<DailyTaskMgr>.Instance.GetDailyTaskNum(DailyTask.KILL_ZOMBIE));
        Assert.Equal(1, DynamicData.Instance.HeadShotNum);
        Assert.NotNull(GameHost.Page<UIComplete>(UIPage.UIComplete));
    }

    [Fact]
    public void EnemyWalksAndAttacksDeathRevivesThenFailsToMain()
    {
        // A tank at z = 3 walks toward the player at the origin, so after 1 s its z is within 10%
        // of one second's walk speed.
        StartLevel(3, LevelTarget.KILL_ENEMY, 10, (EnemyType.E_TANK, 1, 3f));
        Player player = Scene.GetPlayer();
        EnemyAttr tank = Enemies[0].attr;
        GameHost.Seconds(1);
        Assert.InRange(Enemies[0].transform.position.z, 3 - tank._walkSpeed * 1.1f, 3 - tank._walkSpeed * 0.9f);
        // At 1.5 attack periods after the first second, exactly one hit has landed; three more
        // periods make four hits and show the blood overlay; one more brings HP to 0.
        GameHost.Seconds(tank._attackRate * 1.5f - 1);
        Assert.Equal(player.maxHp - tank._damage, player.GetHp());
        Assert.False(Hud.bloodImage.activeSelf);
        GameHost.Seconds(tank._attackRate * 3);
        Assert.Equal(player.maxHp - 4 * tank._damage, player.GetHp());
        Assert.True(Hud.bloodImage.activeSelf);
        GameHost.Seconds(tank._attackRate);
        Assert.Equal(0f, player.GetHp());
        Assert.Equal(PlayingState.GameLose, Scene.PlayingState);
        Assert.False(player.enabled);

        // The diamond revive costs 3 (50 to 47), refills HP and lifts the blood overlay; the video
        // revive after the next death refills HP again, giving 2 revives.
        GameHost.Press(GameHost.Page<UIRevive>(UIPage.UIRevive), "BtnDiamond");
        Assert.Equal(47, State.Diamond);
        Assert.Equal(player.maxHp, player.GetHp());
        Assert.True(player.enabled);
        Assert.False(Hud.bloodImage.activeSelf);
        Assert.Equal(1, DynamicData.Instance.reviveNum);

        player.OnHit(player.maxHp);
        GameHost.Press(GameHost.Page<UIRevive>(UIPage.UIRevive), "BtnVideo");
        Assert.Equal(player.maxHp, player.GetHp());
        Assert.Equal(2, DynamicData.Instance.reviveNum);

        player.OnHit(player.maxHp);
        // After a third death, waiting out the revive page's delay closes it in favour of the fail
        // page; pressing that disables the enemy and returns to the level page.
        GameHost.Seconds(GameHost.Page<UIRevive>(UIPage.UIRevive).delay + 0.1f);
        Assert.Null(GameHost.Page<UIRevive>(UIPage.UIRevive));
        GameHost.Page<UIFail>(UIPage.UIFail).OnPointerDown(new PointerEventData());
        Assert.False(Enemies[0].enabled);
        GameHost.Seconds(3);
        Assert.NotNull(GameHost.Page<UILevel>(UIPage.UILevel));
    }

    [Fact]
    public void PauseSetsSensitivityMusicEffectsResumesAndQuitsToMain()
    {
        StartLevel(3, LevelTarget.KILL_ENEMY, 10);
        GameHost.Seconds(1.5f);
        GameHost.Press(Hud, "BtnPause");
        UIPause pause = GameHost.Page<UIPause>(UIPage.UIPause);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(PlayingState.GamePause, Scene.PlayingState);
        Assert.False(Scene.GetPlayer().InputController.EnableShootingInput);
        // Slider1 at 1 sets the highest swing speed on both the camera and the saved state; the
        // music toggle mutes the main camera's audio and the effect toggle turns effects off.
        pause.slider1.value = 1;
        Assert.Equal(pause.maxCtrlValue, Scene.GetCamera().cameraSwingSpeed);
        Assert.Equal(pause.maxCtrlValue, State.cameraSwingSpeed);
        pause.music.isOn = false;
        Assert.True(Camera.main.GetComponent<AudioSource>().mute);
        pause.effect.isOn = false;
        Assert.False(Singleton<SoundManager>.Instance.EffectOn);

        // Resuming restores time, the playing state and shooting input, and closes the page.
        GameHost.Press(pause, "BtnResume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(PlayingState.GamePlaying, Scene.PlayingState);
        Assert.True(Scene.GetPlayer().InputController.EnableShootingInput);
        Assert.Null(GameHost.Page<UIPause>(UIPage.UIPause));

        GameHost.Press(Hud, "BtnPause");
        GameHost.Press(GameHost.Page<UIPause>(UIPage.UIPause), "BtnQuit");
        GameHost.Seconds(3);
        Assert.NotNull(GameHost.Page<UILevel>(UIPage.UILevel));
    }

    [Fact]
    public void StickWalksThePlayerToAnNpcAndADragTurnsTheViewBySwingSpeed()
    {
        StartLevel(3, LevelTarget.KILL_ENEMY, 10);
        Transform player = Scene.GetPlayer().transform;
        NPCBase npc = new GameObject("NPC").AddComponent<NPCBase>();
        npc.npcId = 1;
        // The NPC stands at x 6 on the path of a rightward walk.
        npc.transform.position = new Vector3(6, 0, 0);
        npc.missionDialogs = new List<Dialog> { new Dialog { relatedMission = 1, infos = new List<DialogInfo> { new DialogInfo { content = "Over here!" } } } };
        FrameDriver.Touch(1, new Vector2(300, 200), TouchPhase.Began);
        GameHost.Frames(1);
        // Holding the stick 100 px right for 1 s walks the player to x 4.5 to 5.5 with z
        // unchanged, near enough for the NPC's line for mission 1 to show.
        FrameDriver.Touch(1, new Vector2(400, 200), TouchPhase.Moved);
        GameHost.Seconds(1);
        Assert.InRange(player.position.x, 4.5f, 5.5f);
        Assert.Equal(0f, player.position.z);
        Assert.Equal("Over here!", GameObject.Find("Canvas").GetComponentInChildren<DialogPanel>().content.text);

        // The same drag at the pause page's lowest and highest sensitivity.
        float[] turns = new float[2];
        for (int i = 0; i < 2; i++)
        {
            GameHost.Press(Hud, "BtnPause");
            // The slider takes 0 on the first pass and 1 on the second.
            GameHost.Page<UIPause>(UIPage.UIPause).slider1.value = i;
            GameHost.Press(GameHost.Page<UIPause>(UIPage.UIPause), "BtnResume");
            Vector3 before = player.forward;
            FrameDriver.Touch(0, new Vector2(1000, 300), TouchPhase.Began);
            GameHost.Frames(1);
            FrameDriver.Touch(0, new Vector2(1100, 300), TouchPhase.Moved);
            GameHost.Frames(1);
            FrameDriver.Touch(0, new Vector2(1100, 300), TouchPhase.Ended);
            GameHost.Frames(1);
            // Each turn is measured as how far the forward vector moved for the same 100 px drag,
            // and the camera must face where the player faces.
            turns[i] = Vector3.Distance(before, player.forward);
            Assert.Equal(player.forward, Camera.main.transform.forward);
        }
        // The highest sensitivity must turn the view more than five times as far as the lowest.
        Assert.True(turns[1] > turns[0] * 5);
    }

    [Fact]
    public void EnemyTriggerStartsItsSpawnerWhenThePlayerEnters()
    {
        StartLevel(3, LevelTarget.KILL_ENEMY, 10);
        EnemySpawnTrigger spawner = NewSpawner("Spawn", EnemyType.E_ZOMBIE, 1, 0);
        EnemyTrigger trigger = new GameObject("Trigger").AddComponent<EnemyTrigger>();
        trigger.enemySpawn = spawner;
        BoxCollider box = trigger.gameObject.AddComponent<BoxCollider>();

        // A collider on an object other than the player starts nothing and leaves the trigger box
        // enabled.
        trigger.OnTriggerEnter(new GameObject("Zombie").AddComponent<Collider>());
        GameHost.Seconds(1);
        Assert.Empty(Enemies);
        Assert.True(box.enabled);

        // The player's own collider disables the box, so the trigger fires once, and its spawner
        // produces one zombie within a second.
        trigger.OnTriggerEnter(Scene.GetPlayer().gameObject.AddComponent<Collider>());
        Assert.False(box.enabled);
        GameHost.Seconds(1);
        Assert.Single(Enemies);
    }

    [Fact]
    public void EliteSpawnFollowsEachEnemyTypesRule()
    {
        GameHost.Boot();
        EnemySpawnTrigger spawner = new GameObject("Spawn").AddComponent<EnemySpawnTrigger>();
        // RandomRate takes a percentage: 0 never passes and 100 always does.
        Assert.False(ZombieMath.Math.RandomRate(0));
        Assert.True(ZombieMath.Math.RandomRate(100));

        // In a big entry every fifth zombie and every fourth nurse is elite.
        Assert.Equal(new[] { false, false, false, false, true, false }, Enumerable.Range(0, 6).Select(i => spawner.EliteSpawn(EnemyType.E_ZOMBIE, 5, i)));
        Assert.Equal(new[] { false, false, false, true, false }, Enumerable.Range(0, 5).Select(i => spawner.EliteSpawn(EnemyType.E_NURSE, 4, i)));

        // Otherwise each type rolls its chance in 10000 spawns (bounds over four standard deviations);
        // hunters and tanks only past levels 15 and 20.
        int Elites(EnemyType type, int spawnNum)
        {
            // Index 4 with counts smaller than the big entries above uses the type's random
            // chance. The expected rates are about 5% for zombies, 10% for nurses and boomers, 15%
            // for SWAT, and, once level 21 is open, 30% for hunters and 50% for tanks.
            return Enumerable.Range(0, 10000).Count(i => spawner.EliteSpawn(type, spawnNum, 4));
        }
        Assert.InRange(Elites(EnemyType.E_ZOMBIE, 4), 400, 600);
        Assert.InRange(Elites(EnemyType.E_NURSE, 3), 850, 1150);
        Assert.InRange(Elites(EnemyType.E_BOOMER, 1), 850, 1150);
        Assert.InRange(Elites(EnemyType.E_SWAT, 1), 1350, 1650);
        Assert.Equal(0, Elites(EnemyType.E_HUNTER, 1));
        Assert.Equal(0, Elites(EnemyType.E_TANK, 1));
        Assert.Equal(0, Elites(EnemyType.E_NONE, 1));
        // Opening level 21 passes both the 15 and 20 thresholds, so hunters and tanks start
        // rolling elites.
        State.UnlockLevel(21);
        Assert.InRange(Elites(EnemyType.E_HUNTER, 1), 2800, 3200);
        Assert.InRange(Elites(EnemyType.E_TANK, 1), 4800, 5200);
    }
}
