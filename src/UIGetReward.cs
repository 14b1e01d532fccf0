/*
 * Reward popup that shows the cash, diamonds and gun granted by a purchase or share. Init stores
 * the amounts and fills the labels, then calls RefreshPage. RefreshPage switches on an icon for
 * each non-zero or non-empty reward and spreads the visible icons evenly, using the row of itemPos
 * that matches how many there are. Collecting and the back key both just close the page.
 */
using Zombie3D;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 领取奖励(用于商品购买获得金币钻石，分享获得钻石)
/// </summary>
public class UIGetReward : BaseUI
{
    //三个物品图标
    public RectTransform cashItem;
    public RectTransform diaItem;
    public RectTransform gunItem;

    //显示数值
    public Text diaText;
    public Text cashText;
    public Text gunText;
    public Image gunSprite;
    protected int cashNum;//现金数额
    protected int diaNum;//钻石数额
    /// <summary>
    /// An empty name means no gun reward, so the gun icon stays hidden.
    /// </summary>
    protected string gunName = string.Empty;//枪械名称

    //按照个数，显示三个位置的图标
    protected int[,] itemPos = new int[,]{
        {0,0,0},
        {-120,120,0},
        {-190,0,190}};

    /// <summary>
    /// Rebuilt on each refresh in the fixed order cash, diamonds, gun, so the icon order on screen
    /// never changes.
    /// </summary>
    private List<RectTransform> showItem = new List<RectTransform>();

    public override void RefreshPage(params int[] param)
    {
        showItem.Clear();

        //根据传入的参数，显示图标和文字
        if (cashNum != 0)
        {
            showItem.Add(cashItem);
            cashItem.gameObject.SetActive(true);
        }
        if (diaNum != 0)
        {
            showItem.Add(diaItem);
            diaItem.gameObject.SetActive(true);
        }
        if (gunName != string.Empty)
        {
            showItem.Add(gunItem);
            gunItem.gameObject.SetActive(true);
            // Uses the first weapon whose Name equals gunName; if none matches, the previous
            // sprite is kept.
            List<Weapon> allWeapons = GameApp.GetInstance().GetGameState().GetWeapons();
            foreach (Weapon weapon in allWeapons)
            {
                if (weapon.Name == gunName)
                {
                    gunSprite.sprite = weapon.GunSprite;
                    break;
                }
            }
        }

        //调整图标位置
        for (int i = 0; i < showItem.Count; i++)
        {
            Vector2 pos = showItem[i].anchoredPosition;
            // Row count-1 holds the x positions for that many icons. With cash and a gun, row 1
            // puts cash at -120 and the gun at 120. The y position is left unchanged.
            showItem[i].anchoredPosition = new Vector2(itemPos[showItem.Count - 1, i], pos.y);
        }

        GameApp.ShowAdAndVideo((int)page,
            (result, adType, code, cdTime) =>
            {
            });
    }

    /// <summary>
    /// 初始化领取奖励的钱数,会自动刷新弹出领取界面
    /// </summary>
    public void Init(int _cashNum,int _diaNum,string _gunName)
    {
        cashNum = _cashNum;
        diaNum = _diaNum;
        gunName = _gunName;
        diaText.text = diaNum.ToString();
        cashText.text = cashNum.ToString();
        gunText.text = gunName;

        // Labels are set before RefreshPage so the page appears with its final values already
        // shown.
        RefreshPage();
    }

    public override void OnKeyBackPressed()
    {
        OnGetBtnPressed();
    }

    //关闭界面
    public void OnGetBtnPressed()
    {
        Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
        Singleton<UIMgr>.Instance.HideUI(page);
    }
}
