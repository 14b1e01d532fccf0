/*
 * Runs the lottery page: each of three items can be started by a free, diamond or video button,
 * each press incrementing the game state's lotteryTimes and passing the new count to the item.
 * RefreshPage shows free or diamond buttons from TimeMgr's per-item state and restarts the
 * blinking lights. SetBtnEnable counts items in progress so the back button stays locked until
 * every one finishes.
 */
using Zombie3D;
using GMGSDK;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UILottery : BaseUI
{
    public Sprite on;
    public Sprite off;

    public LotteryItem[] allLotteryItems;

    public GameObject[] freeBtn;
    public GameObject[] diaBtn;
    public GameObject[] adBtn;

    public Button btnBack;


    public List<Image> allLights;


    protected int lightCount;

    /// <summary>
    /// One state per item: 0 shows the free button, any other value the diamond button.
    /// </summary>
    protected int[] lotteryState = new int[3];

    /// <summary>
    /// Number of items currently disabled through SetBtnEnable. Example: two items start (2), one
    /// ends (1): back stays locked until the count returns to 0.
    /// </summary>
    protected int LotteryNum = 0;

    public void OnLotteryItemPressed(int index)
    {
        Singleton<TimeMgr>.Instance.DoLottery(index);

        LotteryItem item = allLotteryItems[index];
        // The pre-increment stores the new total before passing it, so the first draw ever passes
        // 1.
        item.DoStart(++GameApp.GetInstance().GetGameState().lotteryTimes, index);

        // The refresh reads the state TimeMgr holds after DoLottery and sets the buttons from it.
        RefreshPage();
        // 统计
        GameApp.SendPageLog(false, UIPage.UILottery.ToString(), UIPage.UILottery.ToString() + "_btnFree", string.Empty);
    }

    public void OnDiaPressed(int index)
    {
        // The item starts only when Alert_diamond returns true.
        if (GameApp.GetInstance().GetGameState().Alert_diamond(-3))
        {
            LotteryItem item = allLotteryItems[index];
            item.DoStart(++GameApp.GetInstance().GetGameState().lotteryTimes, index);

            GameApp.SendPageLog(false, UIPage.UILottery.ToString(), UIPage.UILottery.ToString() + "_btnDiamond", string.Empty);
        }
    }

    public void OnAdPressed(int index)
    {
        // The item starts in the video callback rather than on the press.
        GameApp.DoVideo(-7, delegate
        {
            LotteryItem item = allLotteryItems[index];
            item.DoStart(++GameApp.GetInstance().GetGameState().lotteryTimes, index);

            GameApp.SendPageLog(false, UIPage.UILottery.ToString(), UIPage.UILottery.ToString() + "_btnAD", string.Empty);

        });

    }

    public override void RefreshPage(params int[] param)
    {
        // Each refresh restarts the light coroutine, stopping the earlier one.
        StopAllCoroutines();
        StartCoroutine(DoLights());

        for (int i = 0; i < lotteryState.Length; i++)
        {
            lotteryState[i] = Singleton<TimeMgr>.Instance.GetLotteryState(i);

            freeBtn[i].SetActive(lotteryState[i] == 0);

            diaBtn[i].SetActive(lotteryState[i] != 0);
        }


        GameApp.ShowAdAndVideo((int)this.page, (result, adType, code, cdTime) => { });

    }


    public void SetBtnEnable(int index, bool isEnable)
    {
        freeBtn[index].GetComponent<Button>().interactable = isEnable;
        diaBtn[index].GetComponent<Button>().interactable = isEnable;
        adBtn[index].GetComponent<Button>().interactable=isEnable;
        if (!isEnable)
        {
            btnBack.interactable = false;
            LotteryNum++;

        }
        else
        {
            LotteryNum--;
            if (LotteryNum == 0)
            {
                btnBack.interactable = true;
            }
        }
       
    }

    /// <summary>
    /// Every half second, lights whose index parity matches lightCount are switched on and the rest
    /// off, so the pattern alternates; each run starts the next one.
    /// </summary>
    IEnumerator DoLights()
    {
        yield return new WaitForSeconds(0.5f);

        for (int i = 0; i < allLights.Count; i++)
        {
            if (i % 2 == lightCount % 2)
            {
                allLights[i].sprite = on;
            }
            else
            {
                allLights[i].sprite = off;
            }
        }

        lightCount++;

        StartCoroutine(DoLights());
    }

    public override void OnKeyBackPressed()
    {
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(this.page);
    }
}
