using UnityEngine;

/// <summary>
/// A spawner the LevelCtrl waits for. It starts the EnemySpawnTrigger on its object when the
/// level starts and passes its own GameObject to allEnemyDie once that trigger's enemies are all
/// spawned and dead.
/// </summary>
public class BaseEnemySpawn : MonoBehaviour
{
    public System.Action<GameObject> allEnemyDie;

    public void Start()
    {
        GetComponent<EnemySpawnTrigger>().DoCreateEnemy(() => allEnemyDie(gameObject));
    }
}
