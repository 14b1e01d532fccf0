/*
 * Shows an endless-mode leaderboard of seven rows around the player's score. RefreshPage takes the
 * ranking list from the game state, which the code treats as sorted by ascending score, and finds
 * where the current endless score falls. It then gathers the neighbouring entries plus a MY
 * RANKING entry and writes them into the row widgets from the top down, numbering ranks from the
 * highest score.
 */
using UnityEngine;
using System.Collections.Generic;
using Zombie3D;
using UnityEngine.SocialPlatforms;

public class RankInfo
{
    public int score;
    public string name;

    public RankInfo()
    {

    }

    public RankInfo(int _score,string _name)
    {
         score = _score;
        name = _name;
    }
}

public class UIRank : BaseUI
{
    public UIRankInfo[] allRankUI;

    protected GameState gameState;
    protected List<RankInfo> allRankInfo;


    protected List<RankInfo> selectedRank = new List<RankInfo>();

    protected int score;
    /// <summary>
    /// Index into the ascending list: -1 below every entry, Count at or above the last entry,
    /// otherwise the highest index whose score does not exceed the player's score.
    /// </summary>
    protected int myRank;
    protected int preMax;
    public override void RefreshPage(params int[] param)
    {
        gameState = GameApp.GetInstance().GetGameState();

        allRankInfo = gameState.GetAllRankInfo();

        score = gameState.endlessModeScore;

        SeekMyRank();

        GetNearestRankInfos();

        ShowRankInUI();

        
        GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) =>
        {

        });

        



    }

    /// <summary>
    /// 使用二分搜索找到当前自己排名
    /// </summary>
    /// <returns></returns>
    private int SeekMyRank()
    {
        if (score < allRankInfo[0].score)
        {
            myRank = -1;
        }
        else if (score >= allRankInfo[allRankInfo.Count - 1].score)
        {
            myRank = allRankInfo.Count;
        }
        else
        {
            BinarySearch(0, allRankInfo.Count - 1);

        }


        return myRank;
    }

    /// <summary>
    /// Example with scores 10, 20, 30, 40, 50 and score 35: the range (0,4) halves to (0,2); entry
    /// 2 is not above 35, so the range becomes (2,4) and then (2,3). There the pair 30 and 40
    /// brackets the score, and myRank becomes 2.
    /// </summary>
    private void BinarySearch(int min, int max)
    {
        if (min == max || min + 1 == max) //因为数据包含了自己
        {
            if (allRankInfo[min].score <= score && allRankInfo[max].score >= score)
            {
                
                myRank = min;
                if (allRankInfo[min].score == score)
                {
                    myRank = min;
                }
                else if (allRankInfo[max].score == score)
                {
                    myRank = max;
                }
                return;
            }
        }

        if (allRankInfo[max].score > score)
        {
            preMax = max;
            max = min + (max - min) / 2;
            BinarySearch(min, max);
        }
        else
        {
            //右侧

            min = max;
            max = preMax;

            BinarySearch(min, max);
        }


    }

    /// <summary>
    /// 获取自己的分数和最高的3个，和最低的3个
    /// </summary>
    private void GetNearestRankInfos()
    {
        selectedRank.Clear();
        // Below every entry the player is unranked, so the seven highest scores are shown; this
        // needs at least seven entries.
        if (myRank == -1)
        {
            for (int i = 0; i < 7; i++)
            {
                selectedRank.Add(allRankInfo[allRankInfo.Count - 7 + i]);
            }

           
            return;
        }

        selectedRank.Add(new RankInfo(score, "MY RANKING"));

        //中间排名
        for (int count = 1; count <= 3; count++)
        {
            // Takes indices myRank down to myRank-2 and myRank+1 up to myRank+3, clamped to the
            // list. Clamping repeats indices at the ends, and the Contains checks, which use
            // reference equality, drop those repeats.
            int lowerIndex = Mathf.Clamp(myRank - count + 1, 0, allRankInfo.Count - 1);

            int upperIndex = Mathf.Clamp(myRank + count, 0, allRankInfo.Count - 1);

            if (!selectedRank.Contains(allRankInfo[lowerIndex]))
            {
                selectedRank.Insert(0, allRankInfo[lowerIndex]);
            }

            if (!selectedRank.Contains(allRankInfo[upperIndex]))
            {
                selectedRank.Insert(selectedRank.Count, allRankInfo[upperIndex]);
            }

        }

        //最高
        if (selectedRank.Count < 7)
        {
            // Fills any gap left by clamping: if the front already holds the lowest entry, the
            // list extends upward from myRank+4, otherwise downward from myRank-3. For myRank 0,
            // entries 4 and 5 are appended.
            bool isHigher = selectedRank[0].score <= allRankInfo[0].score;

            int valueMax = isHigher ? myRank + 3 : myRank - 2;
            int symbol = isHigher ? 1 : -1;
            int count = 1;
            while (selectedRank.Count < 7)
            {
                int index = valueMax + symbol * count;
                if (isHigher)
                {
                    selectedRank.Insert(selectedRank.Count, allRankInfo[index]);
                }
                else
                {
                    selectedRank.Insert(0, allRankInfo[index]);
                }

                count++;
            }
        }

    }

    private void ShowRankInUI()
    {
        int count = 0;

        // Row numbering starts at 1 when the player leads or is unranked; otherwise it starts at
        // the position from the top of the highest selected score.
        if (myRank == allRankInfo.Count)
        {
            count = 1;//是冠军才从1开始
        }
        else if (myRank == -1)
        { 
            count = 1;
        }
        else
        {
            int index = allRankInfo.FindIndex((p) =>
            {
                return p.score == selectedRank[selectedRank.Count - 1].score;
            });

            count = allRankInfo.Count - index;
        }



        for (int i = 0; i < allRankUI.Length; i++)
        {
            // Rows are read from the end of the ascending list, so the highest score fills the
            // first row; the row array must be no longer than selectedRank.
            RankInfo info = selectedRank[selectedRank.Count - 1 - i];
            allRankUI[i].Init(count, info.name, info.score, info.name == "MY RANKING");

            count++;
        }
    }

    

    public override void OnKeyBackPressed()
    {
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(page,true);
    }

}
