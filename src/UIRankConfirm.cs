/*
 * Consent page: confirming stores the agreeToShareData flag as 1 in PlayerPrefs, saves it at once
 * and swaps this page for the ranking page; the back key only closes it.
 */
using UnityEngine;
using Zombie3D;

public class UIRankConfirm : BaseUI
{

    public override void RefreshPage(params int[] param)
    {
    }

    public override void OnKeyBackPressed()
    {
        Singleton<UIMgr>.Instance.HideUI(page,true);
    }

    public void OnConfirmPressed()
    {
        PlayerPrefs.SetInt("agreeToShareData", 1);
        PlayerPrefs.Save();
        Singleton<UIMgr>.Instance.HideUI(page, true);
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIRank);
    }
}
