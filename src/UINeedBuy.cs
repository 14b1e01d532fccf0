/*
 * Prompts the player when coins or diamonds run short, or asks them to confirm buying a gun, and
 * offers a video reward or a shop pack as the way out. RefreshPage reads the tip type from its
 * first parameter and then calls CheckNum. CheckNum picks the smallest pack in the game state's
 * parallel ShopGot and ShopPrice arrays that covers needGot, and stores its one-based position in
 * ShopIndex. The shop button hands that position to OnSuccessCallBack, which grants a fixed amount
 * and saves. For the gun tip, the shop button instead runs the callback set through
 * SetConfirmCallBack.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UINeedBuy : BaseUI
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
    [CNNameAttribute("按钮图标")] 
    public Image btnIcon;
    [CNNameAttribute("按钮文本1")]
    public Text btnText1;
    [CNNameAttribute("按钮文本2")]
    public Text btnText2;
    [CNNameAttribute("按钮价格")]
    public Text btnPrice;

    /// <summary>
    /// Cached in Awake and read by CheckNum, so Awake must have run before the first RefreshPage.
    /// </summary>
    protected GameState gameState;

    protected TipType tipType;
    public NoneParamDelegate ConfirmCallBack;
    /// <summary>
    /// One-based pack position that CheckNum sets and OnSuccessCallBack consumes; it stays -1 until
    /// a cash or diamond tip is shown, and the gun tip never changes it.
    /// </summary>
    private int ShopIndex = -1;

    public void Awake()
    {
        gameState = GameApp.GetInstance().GetGameState();
    }

    public override void RefreshPage(params int[] param)
    {
        // The tip type must be stored before CheckNum runs, because CheckNum branches on it.
        tipType = (TipType)param[0];
        CheckNum();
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
            // Only the first label is set here, because CheckNum has already written the chosen
            // pack amount into btnText2.
            btnText1.text = "FREE";
        }

        
        GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) =>
        {

        });

    }

    public void OnAdPressed()
    {
        GameApp.DoVideo(-6, () =>
        {
            Debug.Log(page);
            Singleton<UIMgr>.Instance.HideUI(page, true);

            // The cash reward overwrites the inspector value: 1000 before any level is completed,
            // otherwise the last completed level's reward times 1.8, truncated, so a reward of 500
            // gives 900.
            if (tipType == TipType.CASH)
            {
                int completedLevel = GameApp.GetInstance().GetGameState().GetCompleteLevelNum();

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
    /// Positions 1 to 3 grant diamonds and 4 to 5 grant coins, matching the one-based positions
    /// CheckNum sets for its diamond and cash ranges. Any other value grants nothing, but the page
    /// is still hidden and the game saved.
    /// </summary>
    public void OnSuccessCallBack(int index)
    {
        Singleton<UIMgr>.Instance.HideUI(page, true);
        switch (index)
        {
            case 0:
                GameApp.GetInstance().GetGameState().Alert_diamond(1);
                Singleton<UIMgr>.Instance.ShowUIGetReward(0, 1, string.Empty);
                break;
            case 1:
                GameApp.GetInstance().GetGameState().Alert_diamond(120);
                Singleton<UIMgr>.Instance.ShowUIGetReward(0, 120, string.Empty);
                break;
            case 2:
                GameApp.GetInstance().GetGameState().Alert_diamond(330);
                Singleton<UIMgr>.Instance.ShowUIGetReward(0, 330, string.Empty);
                break;
            case 3:
                GameApp.GetInstance().GetGameState().Alert_diamond(690);
                Singleton<UIMgr>.Instance.ShowUIGetReward(0, 690, string.Empty);
                break;
            case 4:
                GameApp.GetInstance().GetGameState().Alert_cash(120000);
                Singleton<UIMgr>.Instance.ShowUIGetReward(120000, 0, string.Empty);
                break;
            case 5:
                GameApp.GetInstance().GetGameState().Alert_cash(330000);
                Singleton<UIMgr>.Instance.ShowUIGetReward(330000, 0, string.Empty);
                break;
            
        }

        GameApp.GetInstance().Save();
    }

    /// <summary>
    /// Cash and diamond tips both redeem the pack CheckNum selected. The gun tip closes the page
    /// before invoking the confirm callback, which may be null.
    /// </summary>
    public void OnShopPressed()
    {
        if (tipType == TipType.CASH)
        {
            OnSuccessCallBack(ShopIndex);
        }
        else if (tipType == TipType.DIAMOND)
        {
            OnSuccessCallBack(ShopIndex);
        }
        else if (tipType == TipType.BUYGUN)
        {
            Singleton<UIMgr>.Instance.HideUI(page, true);
            if (ConfirmCallBack != null)
            {
                ConfirmCallBack();
            }
        }
       
    }

    /// <summary>
    /// Entries 0 to 2 of ShopGot are treated as diamond packs and entries from 3 on as cash packs.
    /// Each branch takes the first pack whose amount reaches needGot, and falls back to the last
    /// pack of its range when none does.
    /// </summary>
    public void CheckNum()
    {
        if (tipType == TipType.CASH)
        {
            btnIcon.sprite = Singleton<ResourceConfigScript>.Instance.coinIcon;
            if (gameState.needGot <= gameState.ShopGot[gameState.ShopGot.Length - 1])
            {
                for (int i = 3; i < gameState.ShopGot.Length; i++)
                {
                    if (gameState.needGot <= gameState.ShopGot[i])
                    {
                        btnPrice.text = "$" + gameState.ShopPrice[i];
                        btnText2.text = string.Empty + gameState.ShopGot[i];
                        // Stored one-based, so cash entry 3 becomes position 4 in
                        // OnSuccessCallBack.
                        ShopIndex = i + 1;
                        break;
                    }
                }
            }
            else
            {
                // needGot exceeds every cash pack, so the largest is offered; ShopIndex equals the
                // array length, which is the last entry's one-based position.
                btnPrice.text ="$"+ gameState.ShopPrice[gameState.ShopGot.Length - 1];
                btnText2.text =  string.Empty + gameState.ShopGot[gameState.ShopGot.Length - 1];
                ShopIndex = gameState.ShopGot.Length;
            }
        }
        else if (tipType == TipType.DIAMOND)
        {
            btnIcon.sprite = Singleton<ResourceConfigScript>.Instance.diamondIcon;
            // With diamond amounts of, say, 10, 50 and 100 and needGot 30, the loop stops at entry
            // 1 and ShopIndex becomes 2.
            if (gameState.needGot <= gameState.ShopGot[2])
            {
                for (int i = 0; i < 3; i++)
                {
                    if (gameState.needGot <= gameState.ShopGot[i])
                    {
                        btnPrice.text = "$"+gameState.ShopPrice[i];
                        btnText2.text = string.Empty + gameState.ShopGot[i];
                         ShopIndex = i + 1;
                        break;
                    }
                }
            }
            else
            {
                btnPrice.text = "$" + gameState.ShopPrice[2];
                btnText2.text = string.Empty + gameState.ShopGot[2];
                ShopIndex = 3;
            }
        }

        
    }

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

    /// <summary>
    /// On success the pack chosen by CheckNum is redeemed through OnSuccessCallBack; on failure the
    /// purchase-failed tip is shown and nothing is granted.
    /// </summary>
    private void OnBuyResult(bool result)
    {
        if (result)
        {
            OnSuccessCallBack(ShopIndex);
        }
        else
        {
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, 0, (int)TipType.BuyFailTip);
        }
    }
  
}
