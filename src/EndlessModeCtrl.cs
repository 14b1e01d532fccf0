using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class EndlessModeCtrl : MonoBehaviour
    {
        public void DoStartSpawnEnemy() { }
        public void Fail() { }
    }
}
