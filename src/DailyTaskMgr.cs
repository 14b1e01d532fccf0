using System;
using UnityEngine;

/// <summary>
/// Daily task counts and the energy boxes, kept for the current day only and saved in PlayerPrefs.
/// </summary>
public class DailyTaskMgr : Singleton<DailyTaskMgr>
{
    [Serializable]
    public class DailyTaskRecorder
    {
        public int day;
        public int[] taskNum;
        public bool[] boxGot;
    }

    public const string DailyTaskRecorderKey = "DailyTaskRecorderKey";

    public BoolParamDelagate RefreshDayMissionBtn;

    // One entry per DailyTask, in its order.
    public int[] DailyEnegery = new int[] { 10, 10, 10, 10, 5, 5, 10, 10, 5, 5, 10, 10 };
    public int[] DailyMaxNum = new int[] { 3, 1, 1, 1, 3, 1, 1, 1, 2000, 10, 100, 20 };

    // Energy at which each box opens; UIDaily shows one DailyBoxInfo per entry.
    public int[] DailyBoxEnegery = new int[] { 25, 50, 75, 100 };

    protected DailyTaskRecorder recorder;

    protected DailyTaskRecorder Recorder
    {
        get
        {
            if (recorder == null)
            {
                LoadDailyTaskRecorder();
            }
            else if (recorder.day != Today())
            {
                ResetRecorder();
            }
            return recorder;
        }
    }

    private static int Today()
    {
        DateTime now = DateTime.Now;
        return now.Year * 10000 + now.Month * 100 + now.Day;
    }

    private void ResetRecorder()
    {
        recorder = new DailyTaskRecorder();
        recorder.day = Today();
        recorder.taskNum = new int[DailyMaxNum.Length];
        recorder.boxGot = new bool[DailyBoxEnegery.Length];
        SaveDailyTaskRecorder();
        RefreshBtn();
    }

    private void RefreshBtn()
    {
        if (RefreshDayMissionBtn != null)
        {
            RefreshDayMissionBtn(GetHasReadyBox());
        }
    }

    public void LoadDailyTaskRecorder()
    {
        recorder = JsonUtility.FromJson<DailyTaskRecorder>(PlayerPrefs.GetString(DailyTaskRecorderKey, "{}"));
        if (recorder.day != Today())
        {
            ResetRecorder();
        }
        else
        {
            RefreshBtn();
        }
    }

    public void SaveDailyTaskRecorder()
    {
        PlayerPrefs.SetString(DailyTaskRecorderKey, JsonUtility.ToJson(Recorder));
        PlayerPrefs.Save();
    }

    public void AddDailyTaskNum(DailyTask task, int addNum, bool isSave = false)
    {
        Recorder.taskNum[(int)task] += addNum;
        if (isSave)
        {
            SaveDailyTaskRecorder();
        }
        RefreshBtn();
    }

    public int GetDailyTaskNum(DailyTask task)
    {
        return Recorder.taskNum[(int)task];
    }

    /// <summary>
    /// Sum of the energy of the tasks whose count has reached its maximum.
    /// </summary>
    public int GetDailyEnegeryNum()
    {
        int num = 0;
        for (int i = 0; i < DailyEnegery.Length; i++)
        {
            if (Recorder.taskNum[i] >= DailyMaxNum[i])
            {
                num += DailyEnegery[i];
            }
        }
        return num;
    }

    public bool GetDailyBoxGot(int index)
    {
        return Recorder.boxGot[index];
    }

    public bool GetDailyBoxReady(int index)
    {
        return !GetDailyBoxGot(index) && GetDailyEnegeryNum() >= DailyBoxEnegery[index];
    }

    public bool GetHasReadyBox()
    {
        for (int i = 0; i < DailyBoxEnegery.Length; i++)
        {
            if (GetDailyBoxReady(i))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Marks a reached box as got and saves; false when it is not reached or already got.
    /// </summary>
    public bool GetDailyBox(int index)
    {
        if (!GetDailyBoxReady(index))
        {
            return false;
        }
        Recorder.boxGot[index] = true;
        SaveDailyTaskRecorder();
        RefreshBtn();
        return true;
    }
}
