using UnityEngine;
using Zombie3D;

/// <summary>
/// Per-session state kept across scenes: the selected level and mode, the scene to load and the
/// level's kill counters, whose listeners get each new count. A level scene's load starts the level.
/// </summary>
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

    public System.Action<int> killNumListener;
    public System.Action<int> headShotNumListener;
    public System.Action<int> bossKillListener;
    public event System.Action<int> OnHeadShotNumChanged;

    private int killNum;
    private int headShotNum;
    private int bossKillNum;

    public int KillNum { get { return killNum; } }
    public int HeadShotNum { get { return headShotNum; } }

    /// <summary>
    /// Counts one kill; a headshot kill also counts as a headshot and a boss kill as a boss. All the
    /// counts are added before any listener hears of the kill, as a listener may end the level.
    /// </summary>
    public void AddKillNum(bool isHeadShot, bool isBoss)
    {
        killNum++;
        if (isHeadShot)
            headShotNum++;
        if (isBoss)
            bossKillNum++;
        if (killNumListener != null)
            killNumListener(killNum);
        if (isHeadShot)
        {
            if (headShotNumListener != null)
                headShotNumListener(headShotNum);
            if (OnHeadShotNumChanged != null)
                OnHeadShotNumChanged(headShotNum);
        }
        if (isBoss && bossKillListener != null)
            bossKillListener(bossKillNum);
    }

    /// <summary>
    /// Resets the level's counts. Only a finished level (isLevelWin) also resets the revive count,
    /// and the equipped slot goes back to the first unless isKeepWeapon.
    /// </summary>
    public void ClearLevelData(bool isLevelWin, bool isKeepWeapon)
    {
        killNum = 0;
        headShotNum = 0;
        bossKillNum = 0;
        if (isLevelWin)
            reviveNum = 0;
        if (!isKeepWeapon)
            playerEquiGunIndex = 0;
    }

    /// <summary>
    /// A level scene ("Zombie3D_1_<n>") starts its level once loaded.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (Application.loadedLevelName.StartsWith("Zombie3D_"))
        {
            GameApp.GetInstance().CreateScene();
        }
    }
}
