/*
 * Exercises the mission chain and NPC dialogs. The constructor boots the host, resets each
 * MissionInfo's count from a first-run snapshot, starts every mission, initialises MissionMgr and
 * DialogMgr, and places a player away from the origin. Tests walk the chain with AdvanceTo, feed
 * game events through MissionMgr's Set hooks, and build NPCs with scripted dialogs at runtime.
 * Reaching an NPC means standing next to it for two frames, and dialogs advance through
 * OnPointerDown on the canvas's DialogPanel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zombie3D;

public class MissionTests
{
    // The MissionInfos asset is loaded once per run and its missions count down in place: put the counts back.
    private static Dictionary<int, int> startNums;
    private readonly MissionMgr mgr;
    private readonly GameObject player;

    public MissionTests()
    {
        GameHost.Boot();
        List<MissionInfo> all = Resources.Load<GameObject>("MissionInfos").GetComponent<MissionInfos>().allMissions;
        startNums = startNums ?? all.ToDictionary(m => m.id, m => m.relatedNum);
        foreach (MissionInfo m in all)
        {
            m.relatedNum = startNums[m.id];
            m.DoStart();
        }
        mgr = Singleton<MissionMgr>.Instance;
        mgr.Init();
        Singleton<DialogMgr>.Instance.Init();
        player = new GameObject("Player");
        // Starting at x = 50 keeps the player away from NPCs at the origin until Reach moves it.
        player.transform.position = new Vector3(50, 0, 0);
    }

    /// <summary>
    /// Calls DoChangeMission until the id matches, so it never returns for an id that is not on the
    /// chain.
    /// </summary>
    private void AdvanceTo(int id)
    {
        while (mgr.curMission.id != id)
        {
            mgr.DoChangeMission();
        }
    }

    /// <summary>
    /// Scans every Text in the scene for the substring and skips null text.
    /// </summary>
    private static bool TipShown(string part)
    {
        return Object.FindObjectsOfType<Text>().Any(t => t.text != null && t.text.Contains(part));
    }

    private static Dialog Say(int mission, DialogEndAction end, params string[] lines)
    {
        return new Dialog { relatedMission = mission, endAction = end, infos = lines.Select(l => new DialogInfo { content = l }).ToList() };
    }

    private static NPCBase Npc(int id, Vector3 position, params Dialog[] dialogs)
    {
        NPCBase npc = new GameObject("NPC" + id).AddComponent<NPCBase>();
        npc.npcId = id;
        npc.transform.position = position;
        npc.missionDialogs = dialogs.ToList();
        return npc;
    }

    /// <summary>
    /// Puts the player one unit from the NPC and runs two frames so the proximity check and dialog
    /// opening happen.
    /// </summary>
    private void Reach(NPCBase npc)
    {
        player.transform.position = npc.transform.position + Vector3.right;
        GameHost.Frames(2);
    }

    private static DialogPanel Panel()
    {
        // Passes true to include inactive children, because the panel is hidden between dialogs.
        return GameObject.Find("Canvas").GetComponentsInChildren<DialogPanel>(true)[0];
    }

    [Fact]
    public void KillMission_CompletesOnItsLastKill_ShowsRewardsAndSavesTheNextMission()
    {
        AdvanceTo(2);
        // The nurse does not count, and mission 2 completes only on the third zombie.
        mgr.SetEnemyDie(EnemyType.E_NURSE);
        mgr.SetEnemyDie(EnemyType.E_ZOMBIE);
        mgr.SetEnemyDie(EnemyType.E_ZOMBIE);
        Assert.Equal(2, mgr.curMission.id);

        mgr.SetEnemyDie(EnemyType.E_ZOMBIE);
        GameHost.Frames(2);
        // Completion moves to mission 3 and saves it, and the tip lists mission 2's reward pairs
        // 1→200 and 2→5, which are still current after a restart.
        Assert.Equal(3, mgr.curMission.id);
        Assert.Equal(3, PlayerPrefs.GetInt("missionRecorderKey"));
        Assert.True(TipShown("ID=1,数量=200ID=2,数量=5"));
        GameHost.Restart();
        Singleton<MissionMgr>.Instance.Init();
        Assert.Equal(3, Singleton<MissionMgr>.Instance.curMission.id);
    }

    [Fact]
    public void ItemTriggerAndConvoyHooks_MoveTheChain_OnlyForTheCurrentMission()
    {
        AdvanceTo(3);
        // Item 102 and spawn-over 1 are ignored, and item 101 needs two pickups.
        mgr.SetGetItem(102);
        mgr.SetGetItem(101);
        mgr.SetEnemySpawnOver(1);
        Assert.Equal(3, mgr.curMission.id);
        mgr.SetGetItem(101);
        Assert.Equal(4, mgr.curMission.id);

        // Mission 4 goes back to Main 3 seconds after the trigger is cleared.
        GameObject canvas = GameObject.Find("Canvas");
        // Mission 4 ignores spawn-over 2 and completes on 1; its canvas is destroyed at 3 s and
        // Main loads 1.5 s later.
        mgr.SetEnemySpawnOver(2);
        mgr.SetEnemySpawnOver(1);
        Assert.Equal(5, mgr.curMission.id);
        GameHost.Seconds(2.9f);
        Assert.True(canvas);
        GameHost.Seconds(0.2f);
        Assert.False(canvas);
        GameHost.Seconds(1.5f);
        Assert.Equal("Main", Application.loadedLevelName);

        // Convoy 4 is ignored and convoy 5 completes mission 5.
        mgr.SetConvoyNpcOver(4);
        mgr.SetConvoyNpcOver(5);
        Assert.Equal(6, mgr.curMission.id);

        // Mission 6 is handed in at its NPC: the kill only completes it.
        mgr.SetEnemyDie(EnemyType.E_TANK);
        Assert.Equal(MissionState.Completed, mgr.curMission.Mstate);
        Assert.Equal(6, mgr.curMission.id);
    }

    [Fact]
    public void Rewards_AreParsedFromIdCountPairs_AndTheChainLinksExistingIds()
    {
        Dictionary<int, MissionInfo> all = Resources.Load<GameObject>("MissionInfos").GetComponent<MissionInfos>().GetAllMissions();
        Assert.Equal(new Dictionary<int, int> { { 1, 200 }, { 2, 5 } }, all[2].GetRewards());
        Assert.Equal(new Dictionary<int, int> { { 101, 2 } }, all[3].GetRewards());
        // Every nextMission is a key of the dictionary, so the chain has no dead end.
        Assert.All(all.Values, m => Assert.True(all.ContainsKey(m.nextMission)));
    }

    [Fact]
    public void Dialog_ShowsLineByLine_ThenChangesMissionWithTheNextDialog_ThenChangesScene()
    {
        // Level 1 selects the Zombie3D_1_1 scene, and a frame runs so the NPC starts up before the
        // player arrives.
        DynamicData.Instance.SelectLevel = 1;
        NPCBase npc = Npc(1, Vector3.zero,
            Say(1, DialogEndAction.ChangeMission, "Hello.", "Clear the street for me."),
            Say(2, DialogEndAction.ChangeScene, "Three zombies, go."));
        GameHost.Frames(1);
        Reach(npc);
        DialogPanel panel = Panel();
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Hello.", panel.content.text);

        panel.OnPointerDown(null);
        Assert.Equal("Clear the street for me.", panel.content.text);
        // The ChangeMission end moves to mission 2 and opens that mission's dialog at once.
        panel.OnPointerDown(null);
        Assert.Equal(2, mgr.curMission.id);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Three zombies, go.", panel.content.text);

        // The ChangeScene end hides the panel, and the level loads within 1.5 s.
        panel.OnPointerDown(null);
        Assert.False(panel.gameObject.activeSelf);
        GameHost.Seconds(1.5f);
        Assert.Equal("Zombie3D_1_1", Application.loadedLevelName);
    }

    [Fact]
    public void ActiveSelf_StartsTheConvoy_WhichCompletesAtItsTarget()
    {
        AdvanceTo(5);
        NPCBase doctor = Npc(2, Vector3.zero, Say(5, DialogEndAction.ActiveSelf, "Take me to the truck."));
        doctor.convoyTarget = new GameObject("Truck").transform;
        doctor.convoyTarget.position = new Vector3(20, 0, 0);
        GameHost.Frames(1);
        Reach(doctor);
        Panel().OnPointerDown(null);

        // The convoy finishes between 3 s and 8 s after the player reaches the target.
        player.transform.position = new Vector3(21, 0, 0);
        GameHost.Seconds(3);
        Assert.Equal(5, mgr.curMission.id);
        GameHost.Seconds(5);
        Assert.Equal(6, mgr.curMission.id);
    }

    [Fact]
    public void CompletedMission_IsHandedInAtItsNpc_ByAPrizeLine()
    {
        AdvanceTo(6);
        Dialog thanks = Say(6, DialogEndAction.None, "You got it!", "Here, take this.");
        thanks.infos[1].getPrize = true;
        NPCBase npc = Npc(1, Vector3.zero, Say(6, DialogEndAction.None, "Kill the tank."), thanks);
        GameHost.Frames(1);
        // Once the tank kill completes mission 6, the NPC opens the thanks dialog; one press
        // reaches its getPrize line, which hands the mission in, wraps the chain to 1 and shows
        // mission 6's rewards.
        mgr.SetEnemyDie(EnemyType.E_TANK);
        Reach(npc);
        Assert.Equal("You got it!", Panel().content.text);
        Panel().OnPointerDown(null);
        Assert.Equal(1, mgr.curMission.id);
        Assert.True(TipShown("ID=1,数量=500ID=2,数量=20"));
    }

    [Fact]
    public void AsideDialog_ShowsOnTheSideTip_LineAfterLine_ThenHides()
    {
        AdvanceTo(4);
        Dialog radio = Say(4, DialogEndAction.None, "Zombies at the gate!", "Hold them off.");
        // An aside shows in the SideTipPanel, one line per lineTime, then hides while the
        // DialogPanel stays hidden.
        radio.isAside = true;
        Reach(Npc(3, Vector3.zero, radio));
        SideTipPanel tip = GameObject.Find("Canvas").GetComponentsInChildren<SideTipPanel>(true)[0];
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("Zombies at the gate!", tip.content.text);
        GameHost.Seconds(tip.lineTime);
        Assert.Equal("Hold them off.", tip.content.text);
        GameHost.Seconds(tip.lineTime);
        Assert.False(tip.gameObject.activeSelf);
        Assert.False(Panel().gameObject.activeSelf);
    }

    [Fact]
    public void SceneMissionObjects_ShowTheCurrentMissionsIds_OnceTheMissionSceneLoads()
    {
        AdvanceTo(3);
        DynamicData.Instance.SelectLevel = 1;
        // The scene builder adds SceneMissionObjects with three children after the normal build.
        FrameDriver.SceneBuilder = scene =>
        {
            Scenes.Build(scene);
            Transform root = new GameObject("SceneMissionObjects").AddComponent<SceneMissionObjects>().transform;
            foreach (string id in new[] { "medkit_1", "medkit_2", "crate" })
            {
                new GameObject(id).transform.SetParent(root);
            }
        };
        mgr.ChangeSceneToMission();
        GameHost.Seconds(1.5f);
        SceneMissionObjects objects = GameObject.Find("SceneMissionObjects").GetComponent<SceneMissionObjects>();
        Assert.Equal("Zombie3D_1_1", Application.loadedLevelName);
        // Under mission 3 only the first two objects are active, and passing "*" activates all
        // three.
        Assert.Equal(new[] { true, true, false }, Enumerable.Range(0, 3).Select(i => objects.transform.GetChild(i).gameObject.activeSelf));
        objects.SetMissionObjectVisiable("*");
        Assert.All(Enumerable.Range(0, 3), i => Assert.True(objects.transform.GetChild(i).gameObject.activeSelf));
    }
}
