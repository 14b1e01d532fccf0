/*
 * Revive countdown: RefreshPage disables the player and logs the page, and Update counts delay
 * down to zero. At zero it hides the page and ends the run, as an endless-mode failure or through
 * the fail page. Paying diamonds or watching a video instead revives the player, re-enables them
 * and increments the revive count.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UIRevive : BaseUI
{
    [CNNameAttribute("计时音效")]
    public AudioClip tickSound;
    public float delay;
    public Text time;

    /// <summary>
    /// Stops the countdown while a video plays; the video button clears it and DoVideo's second
    /// callback sets it again.
    /// </summary>
    protected bool isStarted = true;

    public override void RefreshPage(params int[] param)
    {
        time.text = delay.ToString();
        GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) =>
        {

        });
       
        GameApp.GetInstance().GetGameScene().EnablePlayer(false);
        GameApp.SendPageLog(true, UIPage.UIInGame.ToString(), UIPage.UIRevive.ToString(), Singleton<DynamicData>.Instance.SelectLevel.ToString());
    }

    public void Update()
    {
        // delay stays at 0 after timing out, so this guard makes the timeout run only once.
        if (!isStarted || delay == 0)
            return;

        delay -= Time.deltaTime;
        time.text = ((int)delay).ToString();

        if (delay <= 0)
        {
            delay = 0;
            time.text = ((int)delay).ToString();
            Singleton<UIMgr>.Instance.HideUI(page, true);

            if (GameApp.GetInstance().GetGameScene().GetLevelTarget() == LevelTarget.ENDLESS)
            {
                GameApp.GetInstance().GetGameScene().GetEndlessCtrl().Fail();
            }
            else
            {
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIFail);
            }
            return;
        }
    }

    public void OnDiamondRevivePressed()
    {
        // A revive costs 3 diamonds; when Alert_diamond returns false, the not-enough tip is shown
        // and the countdown keeps running.
        if (!GameApp.GetInstance().GetGameState().Alert_diamond(-3))
        {
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, 0, (int)TipType.DiamondNotEnoughTip);
            return;
        }

        GameApp.GetInstance().GetGameScene().DoRevive();
        GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GamePlaying;
        Singleton<UIMgr>.Instance.HideUI(page, true);
        GameApp.GetInstance().GetGameScene().EnablePlayer(true);
        GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_diamond", string.Empty);
        Singleton<DynamicData>.Instance.reviveNum++;
    }

    public void OnADRevivePressed()
    {
        isStarted = false;
        GameApp.DoVideo(-5, () =>
        {
            GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GamePlaying;
            GameApp.GetInstance().GetGameScene().DoRevive();
            Singleton<UIMgr>.Instance.HideUI(page, true);
            GameApp.GetInstance().GetGameScene().EnablePlayer(true);
            GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_ad", string.Empty);
            Singleton<DynamicData>.Instance.reviveNum++;

        }, () =>
        {

            isStarted = true;

        });

    }

    /// <summary>
    /// The back key does nothing on this page.
    /// </summary>
    public override void OnKeyBackPressed()
    {
        
    }
}
