using System.Collections;
using UnityEngine;
using Zombie3D;

/// <summary>
/// A spawner the LevelCtrl waits for; EnemySpawnTrigger is one. A spawner the LevelCtrl lists (it
/// sets allEnemyDie) starts when the level starts, or once the tutorial is done, and passes its own
/// GameObject to allEnemyDie once its enemies are all spawned and dead.
/// </summary>
public class BaseEnemySpawn : MonoBehaviour
{
    public System.Action<GameObject> allEnemyDie;

    public void Start()
    {
        if (allEnemyDie != null)
        {
            StartCoroutine(CreateEnemy());
        }
    }

    private IEnumerator CreateEnemy()
    {
        // LevelCtrl gets the HUD's callbacks only when the tutorial is done; a kill before would find none.
        while (!Singleton<DynamicData>.Instance.teachFinished)
        {
            yield return null;
        }
        GetComponent<EnemySpawnTrigger>().DoCreateEnemy(() =>
        {
            // A level its goal has won with this last kill is not won a second time.
            if (GameApp.GetInstance().GetGameScene().PlayingState != PlayingState.GameWin)
            {
                allEnemyDie(gameObject);
            }
        });
    }
}
