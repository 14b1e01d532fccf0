/*
 * Starts the linked spawn trigger when an object named "Player" enters, then disables its own
 * BoxCollider so it fires only once.
 */
using UnityEngine;

public class EnemyTrigger : MonoBehaviour
{
    public EnemySpawnTrigger enemySpawn;

    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "Player")
        {
            enemySpawn.DoCreateEnemy();
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }
}
