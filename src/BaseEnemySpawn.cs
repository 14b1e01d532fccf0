using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class BaseEnemySpawn : MonoBehaviour
{
    public System.Action<GameObject> allEnemyDie;
}
