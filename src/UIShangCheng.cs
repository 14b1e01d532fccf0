/*
 * Shop whose buttons grant fixed diamond or cash amounts. Index 0 grants its reward only through a
 * video callback, and the others grant immediately; every grant shows a reward popup and saves.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class UIShangCheng : BaseUI
{
	public Text[] priceLabel;

	/// <summary>
	/// One display price per label, so priceLabel may have at most five entries.
	/// </summary>
	protected float[] itemPrice = new float[]{6.0f, 15.0f, 30.0f, 6.0f, 15.0f};
	
	public void OnBuyPressed(int index)
	{
		if(index == 0)
		{
			// The reward is granted only inside the callback passed to DoVideo.
			GameApp.DoVideo(-3, delegate() { OnSuccessCallBack(0); }, null);
		}
		else
		{
			//金币与钻石
			OnSuccessCallBack(index);
		}
	}
	
	public void OnSuccessCallBack(int index)
	{
		// ShowUIGetReward takes cash first and diamonds second, as each case shows.
		switch (index) 
		{
		case 0:
			GameApp.GetInstance().GetGameState().Alert_diamond(2);
			Singleton<UIMgr>.Instance.ShowUIGetReward(0, 2);
			break;
			
		case 1:
			GameApp.GetInstance().GetGameState().Alert_diamond(120);
			Singleton<UIMgr>.Instance.ShowUIGetReward(0, 120);
			break;
			
		case 2:
			GameApp.GetInstance().GetGameState().Alert_diamond(330);
			Singleton<UIMgr>.Instance.ShowUIGetReward(0, 330);
			break;
			
		case 3:
			GameApp.GetInstance().GetGameState().Alert_diamond(690);
			Singleton<UIMgr>.Instance.ShowUIGetReward(0, 690);
			break;
			
		case 4:
			GameApp.GetInstance().GetGameState().Alert_cash(120000);
			Singleton<UIMgr>.Instance.ShowUIGetReward(120000, 0);
			break;
			
		case 5:
			GameApp.GetInstance().GetGameState().Alert_cash(330000);
			Singleton<UIMgr>.Instance.ShowUIGetReward(330000, 0);
			break;
		}
		
		// Saves after every call, including indices no case matches.
		GameApp.GetInstance().Save();
	}
	
	public override void RefreshPage(params int[] param)
	{
		for(int i = 0; i < priceLabel.Length; i++)
		{
			priceLabel[i].text = "$" + itemPrice[i].ToString();
		}
		GameApp.ShowAdAndVideo((int)page, delegate(bool result, PushType adType, AdPlayResultCode code, int cdTime) { });
	}
	
	public void OnBackPressed()
	{
		Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}

    public override void OnKeyBackPressed()
    {
        OnBackPressed();
    }
}
