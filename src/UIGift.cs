/*
 * Gift popup with two panels; the first refresh parameter picks which one is shown and is kept in
 * giftIndex. Closing and the back key both hide the page.
 */
using Zombie3D;
using UnityEngine;

/// <summary>
/// Ui礼品.
/// </summary>
public class UIGift : BaseUI
{
    public GameObject panelGun;
    public GameObject panelAD;
    protected int giftIndex = 0;

    public override void RefreshPage(params int[] param)
    {
        // Expects at least one parameter: 0 shows the gun panel, 1 the ad panel, any other value
        // hides both.
        panelGun.SetActive(param[0] == 0);
        panelAD.SetActive(param[0] == 1);

        giftIndex = param[0];

        GameApp.ShowAdAndVideo((int)page,
            (result, adType, code, cdTime) =>
            {
            });
    }

    public void OnGunOutPressed()
    {
        // the player choose not buy this gift
        Singleton<UIMgr>.Instance.HideUI(page);
    }

    public void OnGunBuyPressed()
    {
       
    }


    public void OnADPressed()
    {
       
    }

    public void OnClosePressed()
    {
        Singleton<UIMgr>.Instance.HideUI(page);
    }

    public override void OnKeyBackPressed()
    {
        OnClosePressed();
    }
}
