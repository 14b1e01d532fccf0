/*
 * Shows the lottery entry's red point and cooldown from TimeMgr. Awake subscribes a per-tick
 * handler and the lottery-times event, and OnDestroy removes both if TimeMgr still exists. While
 * lottery tries remain, the timer text is hidden. Otherwise the cooldown, wrapped to one
 * LotterySpan, is shown as minutes and seconds.
 */
using UnityEngine;
using UnityEngine.UI;
public class LotteryBtn : MonoBehaviour
{
    public Text time;
    public GameObject redPoint;

    private void Awake()
    {
        Singleton<TimeMgr>.Instance.RegisterTimeTick( SetLotteryTimeOnTick);
        Singleton<TimeMgr>.Instance.OnRefreshLotteryTimes += RefreshPoint;
    }
    public void RefreshPoint()
    {
        redPoint.SetActive(Singleton<TimeMgr>.Instance.LotteryTimes > 0);
    }
    void SetLotteryTimeOnTick()
    {
        float coolDown = Singleton<TimeMgr>.Instance.LotteryColdDown;
        coolDown %= TimeMgr.LotterySpan;
        redPoint.SetActive(Singleton<TimeMgr>.Instance.LotteryTimes > 0);
        if (Singleton<TimeMgr>.Instance.LotteryTimes > 0)
        {
            time.gameObject.SetActive(false);
        }
        else
        {
            time.gameObject.SetActive(true);
            string timeS = string.Empty;
            // Example: a cooldown of 125 seconds shows as 02:05.
            int m = (int)coolDown / (60);
            int s = (int)coolDown % 60;
            timeS += string.Format("{0:D2}", m);
            timeS += ":" + string.Format("{0:D2}", s);
            time.text = timeS;
        }
    }


    public void TestBtn(int index)
    {
        Singleton<TimeMgr>.Instance.DoLottery(0);
    }

    /// <summary>
    /// Editor context menu entries that start a lottery with index 0, 1 or 2.
    /// </summary>
    [ContextMenu("test0")]
    void test0()
    {
        Singleton<TimeMgr>.Instance.DoLottery(0);
    }

    [ContextMenu("test1")]
    void test1()
    {
        Singleton<TimeMgr>.Instance.DoLottery(1);
    }
    [ContextMenu("test2")]
    void test2()
    {
        Singleton<TimeMgr>.Instance.DoLottery(2);
    }

    public void OnDestroy()
    {
        if (Singleton<TimeMgr>.Instance)
        {
            Singleton<TimeMgr>.Instance.RemoveTimeTick(SetLotteryTimeOnTick);
            Singleton<TimeMgr>.Instance.OnRefreshLotteryTimes -= RefreshPoint;
        }
    }
}
