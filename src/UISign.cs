/*
 * Daily sign-in popup whose close button stays hidden while the day's login reward has not been
 * taken. Both buttons hide the page, and the back key is ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Zombie3D;
public class UISign : BaseUI
{
	public DayReward[] days;
	public GameObject btnclose;
	private void Awake()
	{
		// Checked only once in Awake, so the button's visibility is not updated later.
		if(!SignManager.Instance.bIsLoginRewardGotten)
		{
			btnclose.SetActive(false);
		}
		
	}
    public void OnBackPressed()
	{
		
		Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}
	/// <summary>
	/// Hides the page like OnBackPressed but without the button sound.
	/// </summary>
	public void OnClickGet()
	{		
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}
	public override void RefreshPage(params int[] param)
	{
		GameApp.ShowAdAndVideo((int)page, delegate(bool result, PushType adType, AdPlayResultCode code, int cdTime) { });
	}
	
	public override void OnKeyBackPressed()
    {
    }
}
