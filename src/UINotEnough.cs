/*
 * Shows the same not-enough prompt as UINeedBuy, but its shop button only swaps this page for the
 * shop page instead of granting a pack itself. RefreshPage reads the tip type from its first
 * parameter and toggles the matching tip object. The video button grants coins or diamonds, and
 * the gun tip runs the callback set through SetConfirmCallBack.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UINotEnough : BaseUI
{


    [CNNameAttribute("金币不足提示")]
    public GameObject cashTip;
    [CNNameAttribute("钻石不足提示")]
    public GameObject diamondTip;
    [CNNameAttribute("买枪提示")]
    public GameObject buyGunTip;
    [CNNameAttribute("广告增加金币数")]
    public int addCashNum;
    [CNNameAttribute("广告增加钻石数")]
    public int addDiaNum;
    [CNNameAttribute("按钮文本1")]
    public Text btnText1;
    [CNNameAttribute("按钮文本2")]
    public Text btnText2;

    /// <summary>
    /// Set only by RefreshPage; every button handler branches on the value from the most recent
    /// call.
    /// </summary>
    protected TipType tipType;
    public NoneParamDelegate ConfirmCallBack;

    public override void RefreshPage(params int[] param)
    {
        tipType = (TipType)param[0];
        cashTip.SetActive(tipType == TipType.CASH);
        diamondTip.SetActive(tipType == TipType.DIAMOND);
        buyGunTip.SetActive(tipType == TipType.BUYGUN);
        if (tipType == TipType.BUYGUN)
        {
            btnText1.text = "CANCEL";
            btnText2.text = "BUY";
        }
        else
        {
            btnText1.text = "FREE";
            btnText2.text = "SHOP";
        }

        
        GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) =>
        {
            
        });

    }

    /// <summary>
    /// The reward is granted only inside the video callback, after the page is hidden; the gun tip
    /// gets nothing from a video.
    /// </summary>
    public void OnAdPressed()
    {
        GameApp.DoVideo(-6, () =>
        {
            Singleton<UIMgr>.Instance.HideUI(page, true);

            if (tipType == TipType.CASH)
            {
                int completedLevel = GameApp.GetInstance().GetGameState().GetCompleteLevelNum();

                // 1000 coins before any level is completed; after that, the last completed level's
                // reward times 1.8, truncated, so a reward of 250 gives 450.
                if (completedLevel == 0)
                {

                    addCashNum = 1000;
                }
                else
                {
                    LevelCfg cfg = GameApp.GetInstance().GetGameState().GetLevelData(completedLevel);

                    addCashNum = (int)(cfg.reward * 1.8f);
                }
                GameApp.GetInstance().GetGameState().Alert_cash(addCashNum);
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, addCashNum, (int)TipType.CASH);
                GameApp.GetInstance().Save();
            }
            else if (tipType == TipType.DIAMOND)
            {
                GameApp.GetInstance().GetGameState().Alert_diamond(addDiaNum);
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, addDiaNum, (int)TipType.DIAMOND);
                GameApp.GetInstance().Save();
            }
            else if (tipType == TipType.BUYGUN)
            {
                
            }

        }, null);
    }

    /// <summary>
    /// Cash and diamond tips behave the same way: this page is hidden and the shop page opened.
    /// </summary>
    public void OnShopPressed()
    {
        if (tipType == TipType.CASH)
        {
            Singleton<UIMgr>.Instance.HideUI(page, true);
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShop);
        }
        else if (tipType == TipType.DIAMOND)
        {
            Singleton<UIMgr>.Instance.HideUI(page, true);
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShop);
        }
        else if (tipType == TipType.BUYGUN)
        {
            // The page is hidden before the confirm callback runs; with no callback set, the
            // button only closes the page.
            Singleton<UIMgr>.Instance.HideUI(page, true);
            if (ConfirmCallBack != null)
            {
                ConfirmCallBack();
            }
        }
       
    }

    /// <summary>
    /// Plays the button sound before hiding, and the back key takes this same path.
    /// </summary>
    public void OnClosePressed()
    {

        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(page, true);
    }

    public void SetConfirmCallBack(NoneParamDelegate cb)
    {
        ConfirmCallBack = cb;
    }

    public override void OnKeyBackPressed()
    {
        OnClosePressed();
    }
}
