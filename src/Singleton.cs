using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get { return default; } }
}
