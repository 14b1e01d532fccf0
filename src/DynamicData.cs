using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class DynamicData : Singleton<DynamicData>
{
    public bool isInit;
    public int playerEquiGunIndex;
    public string targetScene;
    public int SelectLevel;
    public float levelStartTime;
    public GameMode gameMode;
    public int reviveNum;
    public bool teachFinished;
    public int KillNum { get { return default; } }
    public int HeadShotNum { get { return default; } }
    public System.Action<int> killNumListener;
    public System.Action<int> headShotNumListener;
    public System.Action<int> bossKillListener;
    public event System.Action<int> OnHeadShotNumChanged;
    public void ClearLevelData(bool isLevelWin, bool isKeepWeapon) { }
}
