/*
 * Spawns enemy waves at a grave or at rotating door points, tracks live enemies by name and
 * reports to MissionMgr when the whole wave is dead. DoCreateEnemy stores an optional callback and
 * starts CreateEnemy, which enables the start triggers, waits, then spawns each EnemySpawn entry
 * one enemy at a time while capping the live count. Every enemy gets OnEnemyDieCallBack. Once
 * spawning has finished and the dictionary empties, the end triggers are disabled, MissionMgr is
 * told this id is over and the callback runs.
 */
using System;
using System.Collections.Generic;
using Zombie3D;
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;
using ZombieMath;
using Math = ZombieMath.Math;

public class EnemySpawnTrigger : BaseEnemySpawn
{
    public int id;
    public float delay;
    /// <summary>
    /// Spawning pauses while more than limit enemies are alive, so up to limit+1 can exist at once;
    /// with 6, a seventh still spawns and the eighth waits.
    /// </summary>
    public int limit = 6;
    public Transform relatedGrave;
    public List<Transform> relatedDoors;
    public List<EnemySpawn> enemySpawns;
    public List<GameObject> waveStartTrigger;
    public List<GameObject> waveEndTrigger;

    /// <summary>
    /// Keyed by the type_instanceId name set in CreateEnemyPrefab, which is the name the die
    /// callback passes back for removal.
    /// </summary>
    protected Dictionary<string, Enemy> enemys = new Dictionary<string, Enemy>();
    protected Player player;
    protected GameScene gameScene;
    /// <summary>
    /// Rising counter taken modulo the door count to pick door spawn points.
    /// </summary>
    protected int curDoorIndex;
    /// <summary>
    /// Stays false until the coroutine has spawned every entry, so deaths during spawning cannot
    /// end the wave early.
    /// </summary>
    protected bool allSpawned;
    protected NoneParamDelegate enemyAllDie;

    public void DoCreateEnemy(NoneParamDelegate callback=null)
    {
        enemyAllDie = callback;
        StartCoroutine(CreateEnemy());
    }

    private IEnumerator CreateEnemy()
    {
        player = GameApp.GetInstance().GetGameScene().GetPlayer();
        gameScene = GameApp.GetInstance().GetGameScene();
        foreach (var item in waveStartTrigger)
        {
            item.SetActive(true);
        }

        yield return new WaitForSeconds(delay);
        foreach (var info in enemySpawns)
        {
            yield return new WaitForSeconds(info.delay);
            for (int i = 0; i < info.count; i++)
            {
                // Waits one frame at a time until deaths bring the count back to the limit.
                while (enemys.Count > limit)
                {
                    yield return 0;
                }
                // Passes the entry's count and the position within it so EliteSpawn can apply its
                // per-batch rules.
                CreateEnemyPrefab(info.type, info.from, info.count,i);
                yield return new WaitForSeconds(0.3f);
            }
        }
        allSpawned = true;
    }

    private void CreateEnemyPrefab(EnemyType type, SpawnFromType from, int spawnNum,int index)
    {
        // The door counter is shared across all entries; with 3 doors, door spawns go to doors 0,
        // 1, 2, 0 and so on.
        Transform point = from == SpawnFromType.GRAVE ? relatedGrave : relatedDoors[curDoorIndex++ % relatedDoors.Count];
        // The prefab is loaded from Resources under "Enemies/" plus the enum name and is parented
        // to this trigger.
        Enemy enemy = Instantiate(Resources.Load<GameObject>("Enemies/" + type), point.position, point.rotation, transform).GetComponent<Enemy>();
        enemy.name = type + "_" + enemy.gameObject.GetInstanceID();
        enemy.Init(type, EliteSpawn(type, spawnNum, index), OnEnemyDieCallBack);
        enemys.Add(enemy.name, enemy);
    }

    private void OnEnemyDieCallBack(string name)
    {
        enemys.Remove(name);
        // The wave ends only when spawning is done and no tracked enemy remains.
        if (allSpawned && enemys.Count == 0)
        {
            foreach (var item in waveEndTrigger)
            {
                item.SetActive(false);
            }
            Singleton<MissionMgr>.Instance.SetEnemySpawnOver(id);
            if (enemyAllDie != null)
                enemyAllDie();
        }
    }

    /// <summary>
    /// 根据怪物类型计算精英机率
    /// </summary>
    public bool EliteSpawn(EnemyType eType,int spawnNum,int index)
    {
        bool isElite = false;
        switch (eType)
        {
            case EnemyType.E_ZOMBIE:
                // Zombies in batches under 5 each get a RandomRate(5) roll; larger batches make
                // exactly every fifth one elite (indices 4, 9, ...) with no randomness.
                if (spawnNum < 5)
                {
                    isElite = Math.RandomRate(5);
                }
                else if (index % 5 == 4)
                {
                    isElite = true;
                }
                else
                {
                    isElite = false;
                }
                break;
            case EnemyType.E_NURSE:
				// Nurses follow the same pattern with 4: RandomRate(10) for small batches,
				// otherwise indices 3, 7, ... are elite.
				if(spawnNum<4)
				{
				isElite=Math.RandomRate(10);
				}
				else if(index % 4 == 3)
				{
				isElite = true;
				}
				else
				{
				isElite=false;
				}
				
                break;
            case EnemyType.E_BOOMER:
					
					isElite=(Math.RandomRate(10));
				
                
                break;
            case EnemyType.E_SWAT:
                    isElite = Math.RandomRate(15);
                break;
            case EnemyType.E_HUNTER:
                // Hunters and tanks can be elite only above levels 15 and 20 respectively; below
                // that they stay non-elite.
                if (GameApp.GetInstance().GetGameState().LevelNum > 15)
                    isElite = Math.RandomRate(30);
                break;
            case EnemyType.E_TANK:
                if (GameApp.GetInstance().GetGameState().LevelNum > 20)
                    isElite = Math.RandomRate(50);
                break;
            default:
                isElite = false;
                break;
        }
        return isElite;
    }

    //调试用的代码，仅在scene视图中可见
    public void OnDrawGizmosSelected()
    {
        // Draws a magenta sphere at each door point in the scene view while this object is
        // selected.
        if (relatedDoors.Count == 0)
        {
            return;
        }

        foreach (var door in relatedDoors)
        {
            Gizmos.color = Color.magenta;
            Gizmos.DrawSphere(door.position, 0.2f);
        }
    }
}

/// <summary>
/// One wave entry, read in list order by CreateEnemy: the enemy type, the spawn source, how many to
/// spawn and the wait before this entry starts.
/// </summary>
[Serializable]
public class EnemySpawn
{
    public EnemyType type;
    public SpawnFromType from;
    public int count;
    public float delay;
} 
