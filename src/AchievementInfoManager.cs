/*
 * Loads the achievement table from the Data/Achievements text asset and checks each entry against
 * a live count from the saved GameState, chosen by its count string. JudgeAchievement must run
 * before IsReached means anything, because it fills the reached flags. Until it runs, and for any
 * index past the flags, every achievement reads as not reached. Claims are kept in PlayerPrefs per
 * achievement id. ClaimReward credits cash and diamonds, saves the game and shows the reward page,
 * at most once per id.
 */
using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

/// <summary>
/// Achievements from Data/Achievements on counts the game keeps (levels completed, guns owned,
/// arena waves, lottery spins). Each one's reward can be claimed once.
/// </summary>
public class AchievementInfoManager : Singleton<AchievementInfoManager>
{
    [System.Serializable]
    public class AchievementInfo
    {
        public int id;
        public string name;
        // LEVEL, GUN, WAVE or LOTTERY
        public string count;
        public int target;
        public int cash;
        public int dia;
    }

    [System.Serializable]
    public class AchievementData
    {
        public List<AchievementInfo> achievements = new List<AchievementInfo>();
    }

    public List<AchievementInfo> achievements = new List<AchievementInfo>();

    /// <summary>
    /// Starts empty, so IsReached is false for every index until JudgeAchievement runs; it is a
    /// snapshot that goes stale as the counts change.
    /// </summary>
    protected bool[] reached = new bool[0];

    public void Init()
    {
        TextAsset data = Resources.Load<TextAsset>("Data/Achievements");
        achievements = JsonUtility.FromJson<AchievementData>(data.text).achievements;
    }

    public int GetProgress(int index)
    {
        GameState gameState = GameApp.GetInstance().GetGameState();
        switch (achievements[index].count)
        {
            case "LEVEL":
                return gameState.GetCompleteLevelNum();
            case "GUN":
                return gameState.GetWeapons().FindAll(w => w.Exist == WeaponExistState.Owned).Count;
            case "WAVE":
                return gameState.endlessModeCompleteWave;
            case "LOTTERY":
                return gameState.lotteryTimes;
        }
        // A count string outside the four cases gives progress 0, so such an achievement is
        // reached only if its target is 0 or less.
        return 0;
    }

    public void JudgeAchievement()
    {
        reached = new bool[achievements.Count];
        for (int i = 0; i < achievements.Count; i++)
        {
            reached[i] = GetProgress(i) >= achievements[i].target;
        }
    }

    public bool IsReached(int index)
    {
        return index < reached.Length && reached[index];
    }

    public bool IsClaimed(int index)
    {
        // Keyed by id, not by list index, so reordering the table keeps claims; two entries
        // sharing an id share one claim.
        return PlayerPrefs.GetInt("achievement_got_" + achievements[index].id, 0) == 1;
    }

    /// <summary>
    /// True while an achievement is reached and its reward not yet claimed (the red dot).
    /// </summary>
    public bool IsAchievementComplete()
    {
        for (int i = 0; i < achievements.Count; i++)
        {
            if (IsReached(i) && !IsClaimed(i))
            {
                return true;
            }
        }
        return false;
    }

    public bool ClaimReward(int index)
    {
        if (!IsReached(index) || IsClaimed(index))
        {
            return false;
        }

        AchievementInfo info = achievements[index];
        PlayerPrefs.SetInt("achievement_got_" + info.id, 1);
        GameState gameState = GameApp.GetInstance().GetGameState();
        gameState.Alert_cash(info.cash);
        gameState.Alert_diamond(info.dia);
        GameApp.GetInstance().Save();
        Singleton<UIMgr>.Instance.ShowUIGetReward(info.cash, info.dia);
        return true;
    }
}
