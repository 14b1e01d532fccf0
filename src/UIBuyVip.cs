/*
 * Page offering VIP status: buying adds 40 diamonds and 20000 cash, saves, shows a tip for each
 * and sets the VIP flag in the SDK.
 */
using UnityEngine;

public class UIBuyVip : BaseUI {

	override public void RefreshPage(params int[] param){
		Zombie3D.GameApp.ShowAdAndVideo ((int)page, delegate {return;});
	}

	/// <summary>
	/// The back key and close button both hide the page; only the button plays the click sound.
	/// </summary>
	override public void OnKeyBackPressed(){
		Singleton<UIMgr>.Instance.HideUI (page, true);
	}

	public void OnClosePressed(){
		Singleton<SoundManager>.Instance.PlayEffect (Singleton<ResourceConfigScript>.Instance.btnAudio);
		Singleton<UIMgr>.Instance.HideUI (page, true);
	}

	public void OnBuyPressed(){
		Zombie3D.GameApp.GetInstance().GetGameState().Alert_diamond(40);
		Zombie3D.GameApp.GetInstance().GetGameState().Alert_cash(20000);
		Zombie3D.GameApp.GetInstance().Save();
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, 40, (int)TipType.DIAMOND);
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, 20000, (int)TipType.CASH);
		GMGSDK.GMGSDK.SetIsVIP(true);
	}
}
