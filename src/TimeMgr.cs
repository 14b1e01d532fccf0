using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Once-a-second tick and the cool-downs that outlive a run: three lottery wheels with one free spin
/// each, and the reward mode. Start times are saved in PlayerPrefs as seconds of the wall clock.
/// </summary>
public class TimeMgr : Singleton<TimeMgr>
{
    public const float LotterySpan = 180;
    public const float RewardModeSpan = 1800;
    public const string LotteryTimeKey = "lotterytimespan";
    public const string RewardTimeKey = "rewardtimespan";

    public event NoneParamDelegate OnRefreshLotteryTimes;

    protected List<NoneParamDelegate> allTicks = new List<NoneParamDelegate>();
    // The wall clock read at Init, then advanced one second per tick.
    protected long curTime;
    protected float tickTime;

    public int LotteryTimes
    {
        get
        {
            int times = 0;
            for (int i = 0; i < 3; i++)
            {
                if (GetLotteryState(i) == 0)
                {
                    times++;
                }
            }
            return times;
        }
    }

    /// <summary>
    /// Seconds until the next used free spin comes back; 0 when no spin is used.
    /// </summary>
    public float LotteryColdDown
    {
        get
        {
            float cd = 0;
            for (int i = 0; i < 3; i++)
            {
                float one = GetColdDown(LotteryTimeKey + i, LotterySpan);
                if (one > 0 && (cd == 0 || one < cd))
                {
                    cd = one;
                }
            }
            return cd;
        }
    }

    public float RewardModeColdDown
    {
        get { return GetColdDown(RewardTimeKey, RewardModeSpan); }
    }

    public void Init()
    {
        curTime = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        tickTime = 0;
    }

    private float GetColdDown(string key, float span)
    {
        long start = long.Parse(PlayerPrefs.GetString(key, "0"));
        return Mathf.Clamp(span - (curTime - start), 0, span);
    }

    // Unscaled time: the cool-downs follow the clock, so they keep counting while a pause stops the game.
    private void Update()
    {
        tickTime += Time.unscaledDeltaTime;
        while (tickTime >= 1)
        {
            tickTime -= 1;
            int times = LotteryTimes;
            curTime++;
            if (LotteryTimes != times && OnRefreshLotteryTimes != null)
            {
                OnRefreshLotteryTimes();
            }
            foreach (NoneParamDelegate tick in allTicks.ToArray())
            {
                tick();
            }
        }
    }

    /// <summary>
    /// Adds a callback run once a second; it also runs at once so its display is set straight away.
    /// </summary>
    public void RegisterTimeTick(NoneParamDelegate tick)
    {
        if (!allTicks.Contains(tick))
        {
            allTicks.Add(tick);
        }
        tick();
    }

    public void RemoveTimeTick(NoneParamDelegate tick)
    {
        allTicks.Remove(tick);
    }

    /// <summary>
    /// Uses wheel index's free spin, which comes back LotterySpan seconds later.
    /// </summary>
    public void DoLottery(int index)
    {
        if (GetLotteryState(index) != 0)
        {
            return;
        }
        SaveTimeRecorder(LotteryTimeKey + index);
        if (OnRefreshLotteryTimes != null)
        {
            OnRefreshLotteryTimes();
        }
    }

    /// <summary>
    /// 0 while wheel index has its free spin, 1 while it cools down.
    /// </summary>
    public int GetLotteryState(int index)
    {
        return GetColdDown(LotteryTimeKey + index, LotterySpan) == 0 ? 0 : 1;
    }

    /// <summary>
    /// Saves now as the start of the cool-down named by key.
    /// </summary>
    public void SaveTimeRecorder(string key)
    {
        PlayerPrefs.SetString(key, curTime.ToString());
        PlayerPrefs.Save();
    }
}
