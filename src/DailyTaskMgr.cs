using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class DailyTaskMgr : Singleton<DailyTaskMgr>
{
    public BoolParamDelagate RefreshDayMissionBtn;
    public int[] DailyEnegery;
    public int[] DailyMaxNum;
    public bool GetHasReadyBox() { return default; }
    public void LoadDailyTaskRecorder() { }
    public void SaveDailyTaskRecorder() { }
    public void AddDailyTaskNum(DailyTask task, int addNum, bool isSave = false) { }
    public int GetDailyEnegeryNum() { return default; }
    public bool GetDailyBoxGot(int index) { return default; }
    public int GetDailyTaskNum(DailyTask task) { return default; }
}
