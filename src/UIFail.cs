/*
 * Level-failed screen. It stops enemies, mutes the Main Camera's audio, requests an ad after 0.5
 * seconds, and logs the loss with the revive count and battle time. The first touch anywhere fades
 * to black, clears level data, saves, and goes through the loading scene to Main. The back key
 * does nothing.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using GMGSDK;
using Zombie3D;

///	<summary>
///	Fail UI	.
///	</summary>
public class UIFail : BaseUI, IPointerDownHandler
{
	protected bool isTouched;

	public override void RefreshPage(params int[] param)
	{
		GameApp.GetInstance().GetGameScene().StopAllEnemy();
		 
		// This needs a scene object named "Main Camera" that has an AudioSource.
		GameObject.Find("Main Camera").GetComponent<AudioSource>().volume = 0;

		StartCoroutine(ShowAD());

		int battleTime = (int)(Time.time - DynamicData.Instance.levelStartTime);
		GameApp.SendGameOverLog(false, DynamicData.Instance.reviveNum, 0, 0, battleTime);
	}
	
	private IEnumerator ShowAD()
	{
		yield return new WaitForSeconds(0.5f);
		// The page id is 200 plus the level, so level 7 gives 207.
		int pageID = 200 + Singleton<DynamicData>.Instance.SelectLevel;
		GameApp.ShowAdAndVideo(pageID, (result, adType, code, cdTime) => 
		{
		});
	}

	/// <summary>
	/// 点击屏幕返回主城
	/// </summary>
	/// <param name='eventData'>
	/// Event data.
	/// </param>
	public void OnPointerDown(PointerEventData eventData)
	{
		// Only the first touch starts the transition. The flag is never reset in this class.
		if (isTouched)
		{
			return;
		}
		isTouched = true;
	
		//===================================退出本局数据==============================
		Singleton<UIMgr>.Instance.DoChangeScene();
		Singleton<UIMgr>.Instance.SetUIEnable(false);
		FadeAnimationScript.GetInstance().FadeInBlack(delegate() {
			// Clearing, saving and loading all run inside the fade callback, once the screen is
			// black.
			Singleton<DynamicData>.Instance.ClearLevelData(isLevelWin:true, isKeepWeapon:false);
			GameApp.GetInstance().Save();
			Singleton<DynamicData>.Instance.targetScene = "Main";
			Application.LoadLevel("loading");
		});
	}

	public override void OnKeyBackPressed()
	{
	}
}
