using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class AchievementInfoManager : Singleton<AchievementInfoManager>
{
    public void Init() { }
    public void JudgeAchievement() { }
    public bool IsAchievementComplete() { return default; }
}
