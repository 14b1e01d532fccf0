/*
 * Title screen. Start plays an effect, fades to black and swaps this page for gun selection, and
 * input stays off until the fade-out ends. Share grants daily-task progress and 5 diamonds at most
 * once per local calendar day. That day is stored in PlayerPrefs as a year-month-day integer. The
 * back key exits the game through the SDK.
 */
using UnityEngine;
using GMGSDK;
using Zombie3D;

public class UICover : BaseUI
{
	public GameObject effect;
	public GameObject btnShare;
	public GameObject btnRestore;
	
	public const string ShareRecorderKey = "ShareRecorderKey";
	
	public void OnStartPressed()
	{
		effect.SetActive(true);
		effect.GetComponentInChildren<DG.Tweening.DOTweenAnimation>().DORestart();
		// Input stays disabled through both fades and is re-enabled only in the FadeOutBlack
		// callback.
		Singleton<UIMgr>.Instance.SetUIEnable(false);
		
		FadeAnimationScript.GetInstance().FadeInBlack(2,delegate() {
			Singleton<UIMgr>.Instance.HideUI(page, true);
			Singleton<UIMgr>.Instance.ShowUI(UIPage.UISelectGun, Singleton<DynamicData>.Instance.playerEquiGunIndex, 0);
			FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate() {
				Singleton<UIMgr>.Instance.SetUIEnable(true);
			});
		});
	}

	public override void RefreshPage(params int[] param)
	{
		// The share button is hidden once a share has been recorded for today.
		btnShare.SetActive(!HasShared());
		btnRestore.SetActive(false);//暂时屏蔽该功能
		GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) => 
		{
		});
	}
	
	public static bool HasShared()
	{
		System.DateTime now = System.DateTime.Now;
		int recorder = PlayerPrefs.GetInt(ShareRecorderKey, 0);
		// The date is packed as Year*10000 + Month*100 + Day, so month 3, day 2 adds 302 to
		// Year*10000.
		return recorder == now.Year * 10000 + now.Month * 100 + now.Day;
	}
	
	public override void OnKeyBackPressed()
	{
		GMGSDK.GMGSDK.ExitGame();
	}
	
	public void OnRestorePressed()
	{
	}

	public void OnSharePressed()
	{
		// All rewards are granted inside the share callback, once the share has succeeded.
		GMGSDK.GMGSDK.ShareFacebook((result) =>
		{
			// A failed share grants nothing and leaves the button visible.
			if (!result) return;
			Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.SHARE_GAME, addNum: 1);
			Singleton<DailyTaskMgr>.Instance.SaveDailyTaskRecorder();
			Zombie3D.GameApp.GetInstance().GetGameState().Alert_diamond(5);
			Singleton<UIMgr>.Instance.ShowUIGetReward(0, 5);
			Zombie3D.GameApp.GetInstance().Save();
			System.DateTime now = System.DateTime.Now;
			// Storing today's packed date makes HasShared return true until the local date
			// changes.
			PlayerPrefs.SetInt(ShareRecorderKey, now.Year * 10000 + now.Month * 100 + now.Day);
			PlayerPrefs.Save();
			btnShare.SetActive(false);
			GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_btnShare");
		});
	}
	public void OnclickSetting()
	{
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UISetting);
	}
	public void OnAchieveClick()
	{
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UIAchievementPanel);

	}
}
