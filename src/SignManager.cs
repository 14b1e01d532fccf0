/*
 * Tracks a seven-day login streak and its reward state in PlayerPrefs; every property reads or
 * writes its own key and saves at once. ResetData should run before the properties are read each
 * day: on first run it stamps the time and starts at day one, and on the first call of each later
 * calendar day it advances LoginDayNum and clears the daily flags.
 */
using UnityEngine;
using System;

/// <summary>
/// 七日登录管理器
/// </summary>
public class SignManager : MonoBehaviour
{
    private static SignManager _instance;
    public static SignManager Instance
    {
        get
        {
            if (null == _instance)
            {
                _instance = new SignManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Defaults to 1 when the key is missing; ResetData only ever writes 1 here.
    /// </summary>
    public int nAlreadyLoginDayNum
    {
        set
        {
            PlayerPrefs.SetInt("seven_day_login_num", value);
            PlayerPrefs.Save();
        }

        get
        {
            return PlayerPrefs.GetInt("seven_day_login_num", 1);
        }
    }

    /// <summary>
    /// 应该领取第几天奖励
    /// </summary>
    public int LoginDayNum
    {
        set
        {
            PlayerPrefs.SetInt("login_num", value);
            PlayerPrefs.Save();
        }
        get
        {
            return PlayerPrefs.GetInt("login_num", 1);
        }
    }

    /// <summary>
    /// Both arrays have seven entries and are read by the same index, so entry 1 pairs amount 1
    /// with a BUYGUN tip.
    /// </summary>
    public int[] rewardNum = new int[] { 500, 1, 30, 20000, 50, 60000, 100000 };
    public TipType[] rewardType = new TipType[]{ TipType.CASH, TipType.BUYGUN, TipType.DIAMOND, TipType.CASH, TipType.DIAMOND, TipType.CASH, TipType.CASH};

    /// <summary>
    /// 今日奖励是否已经领取
    /// </summary>
    public bool bIsLoginRewardGotten
    {
        get
        {
            return 1 == PlayerPrefs.GetInt("seven_day_login_reward_state", 0);
        }
        set
        {
            PlayerPrefs.SetInt("seven_day_login_reward_state", value ? 1 : 0);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 今天是不是第一次进入游戏首页标志
    /// </summary>
    public bool isFirstEnterGameToday
    {
        get
        {
            // Stored inverted: 0 means true, so a missing key reads as a first entry.
            return 0 == PlayerPrefs.GetInt("seven_day_login_first_enter_today", 0);
        }
        set
        {
            PlayerPrefs.SetInt("seven_day_login_first_enter_today", value ? 0 : 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 今天玩家是否已经拿了枪
    /// </summary>
    public bool isGetGun
    {
        get
        {
            // Also inverted, but the default is 1, so a missing key reads as false.
            return 0 == PlayerPrefs.GetInt("seven_day_login_isGetGun", 1);
        }
        set
        {
            PlayerPrefs.SetInt("seven_day_login_isGetGun", value ? 0 : 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// 根据本地记录的登录时间更新登录数据
    /// </summary>
    public void ResetData()
    {
        string sLastRecordDate = PlayerPrefs.GetString("seven_day_login_record_date", string.Empty);
        // No stored date means first run: record now, start at day one and leave the reward
        // unclaimed.
        if (string.Empty == sLastRecordDate)
        {
            PlayerPrefs.SetString("seven_day_login_record_date", DateTime.Now.ToString());
            PlayerPrefs.Save();

            nAlreadyLoginDayNum = 1;
            LoginDayNum = 1;
            isFirstEnterGameToday = true;
            bIsLoginRewardGotten = false;
        }
        else
        {
            DateTime lastDate = DateTime.Parse(sLastRecordDate);
            DateTime now = DateTime.Now;
            // Only a later time can advance the count; if the clock reads earlier than the record,
            // nothing changes.
            int nDateCompareCode = DateTime.Compare(now, lastDate);
            if (nDateCompareCode > 0)   //本次时间晚于上次记录时间
            {
                //以下判断条件为跨月份的时候,否则2012/09/31会计算违规
                if (lastDate.Year == now.Year && lastDate.Month == now.Month && lastDate.Day == now.Day)
                {
                    return;
                }
                else
                {
                    // Storing now makes a second call on the same date return early, so
                    // LoginDayNum rises at most once per calendar day, and skipped days still add
                    // only one.
                    PlayerPrefs.SetString("seven_day_login_record_date", now.ToString());
                    PlayerPrefs.Save();
                    LoginDayNum++;
                    isFirstEnterGameToday = true;
                    bIsLoginRewardGotten = false;
                }
            }
        }
    }
}
