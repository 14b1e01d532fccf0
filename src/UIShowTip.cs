/*
 * Popup that shows one message chosen by the TipType passed in param[1]. param[0] carries a
 * number, either the wait in seconds or an amount. Any unmatched type shows that amount with a
 * coin icon for CASH and a diamond icon otherwise.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zombie3D;

public class UIShowTip : BaseUI
{
    public Text num;
	public Image icon;
	public GameObject tip;

	public Text videoCD;
	public Text videoMax;
    public Text buyFail;

	public Text tipMsg;
	
	public void OnActionOver()
	{
		// Destroys the whole popup object at once.
		GameObject.DestroyImmediate(gameObject);
	}
	
	public override void RefreshPage(params int[] param)
    {
        if(param[1] == (int)TipType.BUYGUN)	//rmbGun
        {
        	icon.sprite = Singleton<ResourceConfigScript>.Instance.gunSprite[10];
        }
        else if(param[1] == (int)TipType.DiamondNotEnoughTip)
        {
        	tip.SetActive(true);
        }
		else if(param[1] == (int)TipType.VideoCDTip)
		{
			videoCD.gameObject.SetActive(true);
			// For example, param[0] of 30 reads "Please wait, 30 seconds to watch again!".
			videoCD.text = "Please wait, " + param[0] + " seconds to watch again!";
		}
		else if(param[1] == (int)TipType.WatchVideoMaxTip)
		{
			videoMax.gameObject.SetActive(true);
		}
        else if (param[1] == (int)TipType.BuyFailTip)
        {
            buyFail.gameObject.SetActive(true);
        }
		else if (param[1] == (int)TipType.Msg)
        {
            // Only shows the label; its text comes from InitTipMsg.
            tipMsg.gameObject.SetActive(true);
        }
        else
        {
            num.gameObject.SetActive(true);
            icon.gameObject.SetActive(true);

            //辣椒没有金币用钻石买
            num.text = param[0].ToString();
            icon.sprite = param[1] == (int)TipType.CASH ? Singleton<ResourceConfigScript>.Instance.coinIcon : Singleton<ResourceConfigScript>.Instance.diamondIcon;
        }
		GameApp.ShowAdAndVideo((int)page, delegate(bool result, PushType adType, AdPlayResultCode code, int cdTime) { });
	}
	public void InitTipMsg(string msg)
	{
		tipMsg.text = msg;
	}
    /// <summary>
    /// The back key is ignored while the tip is open.
    /// </summary>
    public override void OnKeyBackPressed()
    {
    }
}
