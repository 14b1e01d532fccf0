/*
 * Shows the level-complete screen. RefreshPage freezes enemies and the player, then builds a cash
 * total from the level reward, kills and head shots and passes it to Alert_cash. It also records
 * level progress and the daily-task count for the mode, saves, logs the result, and asks for an ad
 * two seconds later. Continue and the back key fade to black and go through the loading scene to
 * Main. The double button passes totalNum to Alert_cash a second time after a video.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Zombie3D;

///	<summary>
///	Complete UI	.
///	</summary>
public class UIComplete : BaseUI {
	
	public Text		levelNum;				
	public Text		levelKill;				
	public Text		levelHeadShot;				
	public Text		levelTotal;				
	protected int		totalNum;				
		
	public override void RefreshPage(params int[] param)
	{
		GameApp.GetInstance().GetGameScene().StopAllEnemy();
		GameApp.GetInstance().GetGameScene().EnablePlayer(false);
		
		int selectId = DynamicData.Instance.SelectLevel;
		LevelCfg cfg = GameApp.GetInstance().GetGameState().GetLevelData(selectId);
		// Mathf.Abs uses the size of the configured reward, whatever its sign.
		int levelCash = Mathf.Abs(cfg.reward);
		// Selected ids above 1000 use the reward of the highest level id, doubled: a last-level
		// reward of 50 gives 100 cash.
		if(Singleton<DynamicData>.Instance.SelectLevel > 1000)
		{
			LevelCfg lastCfg = GameApp.GetInstance().GetGameState().GetLevelData(GameApp.GetInstance().GetGameState().GetMaxLevelID());
			levelCash = Mathf.Abs(lastCfg.reward) * 2;
		}
		levelNum.text = levelCash.ToString();
		levelKill.text = DynamicData.Instance.KillNum.ToString();
		// Each head shot counts 2, both on the label and in the total.
		levelHeadShot.text = (DynamicData.Instance.HeadShotNum * 2).ToString();
		// Example: reward 100, 12 kills and 3 head shots give 100 + 12 + 6 = 118.
		totalNum = levelCash + DynamicData.Instance.KillNum + DynamicData.Instance.HeadShotNum * 2;
		levelTotal.text = totalNum.ToString();	
		
		GameApp.GetInstance().GetGameState().Alert_cash(totalNum);
		//完成普通关卡
		{
			int MaxLevelId = GameApp.GetInstance().GetGameState().GetMaxLevelID();
			// Progress is recorded only in normal mode, and only while the highest level id is not
			// 30.
			bool isNormalComplete = DynamicData.Instance.gameMode == GameMode.NORMAL && MaxLevelId != 30;
			if (isNormalComplete)
			{
				//只有未完成状态下才完成和解锁关卡
				GameApp.GetInstance().GetGameState().CompleteLevel(DynamicData.Instance.SelectLevel);
				// The next level id is unlocked, so the ids are treated as consecutive.
				GameApp.GetInstance().GetGameState().UnlockLevel(DynamicData.Instance.SelectLevel + 1);
			}
		}
		//改变每日任务关卡计数
		if (DynamicData.Instance.gameMode == GameMode.NORMAL)
		{
			// Each mode increments its own daily task. Any other mode adds nothing.
			Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.NORMAL_LEVEL, addNum: 1);
		}
		else if (DynamicData.Instance.gameMode == GameMode.REWARD)
		{
			Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.REWARD_LEVEL, addNum: 1);
		}
		else if (DynamicData.Instance.gameMode == GameMode.DEFEND)
		{
			Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.DEFEND_LEVEL, addNum: 1);
		}
		GameApp.GetInstance().Save();
		// Seconds since the level started, truncated to a whole number.
		int battleTime = (int)(Time.time - DynamicData.Instance.levelStartTime);
		GameApp.SendGameOverLog(true, DynamicData.Instance.reviveNum, 0, 0, battleTime);
		StartCoroutine(ShowAD());	
	}
	
	private IEnumerator ShowAD()
	{
		yield return new WaitForSeconds(2);
		// The page id is 100 plus the level, so level 7 gives 107. The fail screen uses 200 plus
		// the level.
		int pageID = 100 + Singleton<DynamicData>.Instance.SelectLevel;
		GameApp.ShowAdAndVideo(pageID, (result, adType, code, cdTime) => 
		{
		});
	}
	
	/// <summary>
	/// on continue pressed
	/// </summary>
	public void OnContinuePressed()
	{
		Singleton<UIMgr>.Instance.SetUIEnable(false);
		FadeAnimationScript.GetInstance().FadeInBlack(delegate() {
			// Level data is cleared inside the fade callback, once the screen is black.
			Singleton<DynamicData>.Instance.ClearLevelData(isLevelWin:true, isKeepWeapon:false);
			
			Singleton<DynamicData>.Instance.targetScene = "Main";
			Application.LoadLevel("loading");
		});
	}
	
	public void OnDoublePressed()
	{
		GameApp.DoVideo(-4,delegate(){
			// The label shows double, while Alert_cash receives totalNum again. Together with the
			// call in RefreshPage, that adds up to the doubled amount.
			levelTotal.text = (totalNum*2).ToString();
			GameApp.GetInstance().GetGameState().Alert_cash(totalNum);
			GameApp.GetInstance().Save();
			Singleton<UIMgr>.Instance.SetUIEnable(false);
			FadeAnimationScript.GetInstance().FadeInBlack(delegate() {
				Singleton<DynamicData>.Instance.ClearLevelData(isLevelWin:true, isKeepWeapon:false);
				
				Singleton<DynamicData>.Instance.targetScene = "Main";
				Application.LoadLevel("loading");
				GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_btnDouble");
			});
		});
	}
	
	public override void OnKeyBackPressed()
	{
		// The back key behaves exactly like Continue.
		OnContinuePressed();
	}
}
