using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class TimeMgr : Singleton<TimeMgr>
{
    public int LotteryTimes { get { return default; } }
    public float LotteryColdDown { get { return default; } }
    public float RewardModeColdDown { get { return default; } }
    public event NoneParamDelegate OnRefreshLotteryTimes;
    public void Init() { }
    public void RegisterTimeTick(NoneParamDelegate tick) { }
    public void RemoveTimeTick(NoneParamDelegate tick) { }
    public void DoLottery(int index) { }
    public int GetLotteryState(int index) { return default; }
    public void SaveTimeRecorder(string key) { }
}
