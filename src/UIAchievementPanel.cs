/*
 * Redraws every row from AchievementInfoManager on each refresh, re-judging the achievements first
 * so the reached flags match the current counts. It redraws again after a successful claim.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Achievement list, one row per achievement: name, progress, and a claim button while the
/// achievement is reached and its reward not yet claimed.
/// </summary>
public class UIAchievementPanel : BaseUI
{
    public Text[] achieveName;
    public Text[] achieveProgress;
    public Button[] btnGet;
    public GameObject[] gotMark;

    public override void RefreshPage(params int[] param)
    {
        AchievementInfoManager manager = Singleton<AchievementInfoManager>.Instance;
        manager.JudgeAchievement();

        // Rows stop at the shorter of the name array and the achievement list; extra rows are left
        // untouched and extra achievements are not shown. btnGet and gotMark must be at least as
        // long as achieveName.
        for (int i = 0; i < achieveName.Length && i < manager.achievements.Count; i++)
        {
            achieveName[i].text = manager.achievements[i].name;
            // Progress is capped at the target: 12 levels against a target of 10 shows 10/10.
            int progress = Mathf.Min(manager.GetProgress(i), manager.achievements[i].target);
            achieveProgress[i].text = progress + "/" + manager.achievements[i].target;
            btnGet[i].interactable = manager.IsReached(i) && !manager.IsClaimed(i);
            gotMark[i].SetActive(manager.IsClaimed(i));
        }
    }

    public void OnGetPressed(int index)
    {
        if (Singleton<AchievementInfoManager>.Instance.ClaimReward(index))
        {
            RefreshPage();
        }
    }

    public void OnClosePressed()
    {
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(page);
    }

    public override void OnKeyBackPressed()
    {
        OnClosePressed();
    }
}
