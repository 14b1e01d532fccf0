/*
 * One row of the daily task list. Init reads this task's reward and cap from DailyTaskMgr, using
 * the task type as an array index. It shows the progress count and either the Go button or the
 * complete marker. OnGoPressed then picks an action by task type: it launches a normal, endless,
 * defense or bounty level, opens the lottery or gun pages, or runs a share. Each level launch
 * stores the mode and level in DynamicData, turns off UI input and fades to black. Only then does
 * it load the loading scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class DailyItemInfo : MonoBehaviour
{
	public Text enegeryNum;
	public Text taskName;
	public Text taskDesc;
	public Text numOfTimes;
	public Button btnGo;
	public GameObject complete;

	/// <summary>
	/// The integer value of type indexes DailyTaskMgr's DailyEnegery and DailyMaxNum arrays, and it
	/// picks the branch taken in OnGoPressed.
	/// </summary>
	[SerializeField]
	[Header("配置属性")]
	[Space(15)]
	public DailyTask type;
	public string _taskName;
	public string _taskDesc;

	protected int maxNum;
	protected int _enegeryNum;
	protected UIDaily ui;
	/// <summary>
	/// Set only by Init; true once the clamped progress reaches maxNum.
	/// </summary>
	public bool isComplete;

	/// <summary>
	/// Init must run before OnGoPressed, because it sets ui, which the locked-mode branches need to
	/// show their tips.
	/// </summary>
	public void Init(UIDaily _ui)
	{
		ui = _ui;

		_enegeryNum = DailyTaskMgr.Instance.DailyEnegery[(int)type];
		enegeryNum.text = "+" + _enegeryNum.ToString();
		taskName.text = _taskName;
		taskDesc.text = _taskDesc;
		maxNum = DailyTaskMgr.Instance.DailyMaxNum[(int)type];
		// Clamping keeps the label in range: with maxNum 3, a stored count of 5 shows 3/3 and a
		// negative count shows 0/3.
		int num = Mathf.Clamp(DailyTaskMgr.Instance.GetDailyTaskNum(type), 0, maxNum);
		numOfTimes.text = num.ToString() + "/" + maxNum.ToString();
		isComplete = (num >= maxNum);
		btnGo.gameObject.SetActive(!isComplete);
		complete.SetActive(isComplete);
		// These four types have no Go action, so the button stays hidden even while the task is
		// incomplete; OnGoPressed has no case for them.
		switch (type)
		{
			case DailyTask.CONSUME_CASH:
			case DailyTask.CONSUME_DIA:
			case DailyTask.KILL_ZOMBIE:
			case DailyTask.HEADSHOT:
				btnGo.gameObject.SetActive(false);
				break;
		}
	}

	/// <summary>
	/// The level is chosen before the fade starts, because the fade callback builds the target
	/// scene name from SelectLevel and then loads the loading scene.
	/// </summary>
	public void OnGoPressed()
	{
		switch (type)
		{
			case DailyTask.NORMAL_LEVEL:
				// Normal mode starts the highest level reported by GetMaxLevelID.
				int maxLevelID = GameApp.GetInstance().GetGameState().GetMaxLevelID();
				DynamicData.Instance.gameMode = GameMode.NORMAL;
				DynamicData.Instance.SelectLevel = maxLevelID;
				UIMgr.Instance.SetUIEnable(false);
				FadeAnimationScript.GetInstance().FadeInBlack(delegate ()
				{
					DynamicData.Instance.targetScene = "Zombie3D_1_" + DynamicData.Instance.SelectLevel.ToString();
					Application.LoadLevel("loading");
					DynamicData.Instance.levelStartTime = Time.time;
					GameApp.SendStartGameLog();
					GameApp.SendPageLog(false, UIPage.UIDaily.ToString(), UIPage.UIDaily.ToString() + "_btnGo", DynamicData.Instance.gameMode.ToString());
				});
				break;
			case DailyTask.ENDLESS_LEVEL:
				int _maxLevelID = GameApp.GetInstance().GetGameState().GetMaxLevelID();
				// This mode stays locked until the max level ID is above 7; the tip is shown and
				// nothing else changes.
				if (_maxLevelID <= 7)
				{
					ui.ShowTip("Compelet CAREER 7 to unlock UNDEAD ARENA.");
					return;
				}
				DynamicData.Instance.gameMode = GameMode.ENDLESS;
				// Unity's integer Random.Range leaves out its upper bound, so this picks 2000 or
				// 2001, and the scene name ends in _2000 or _2001.
				DynamicData.Instance.SelectLevel = UnityEngine.Random.Range(2000, 2002);
				UIMgr.Instance.SetUIEnable(false);
				FadeAnimationScript.GetInstance().FadeInBlack(delegate ()
				{
					DynamicData.Instance.targetScene = "Zombie3D_1_" + DynamicData.Instance.SelectLevel.ToString();
					Application.LoadLevel("loading");
					DynamicData.Instance.levelStartTime = Time.time;
					GameApp.SendStartGameLog();
					GameApp.SendPageLog(false, UIPage.UIDaily.ToString(), UIPage.UIDaily.ToString() + "_btnGo", DynamicData.Instance.gameMode.ToString());
				});
				// This runs right after the fade starts, not inside its callback, so the progress
				// is counted at the moment of the press.
				DailyTaskMgr.Instance.AddDailyTaskNum(DailyTask.ENDLESS_LEVEL, 1, true);
				break;
			case DailyTask.DEFEND_LEVEL:
				int _levelID = GameApp.GetInstance().GetGameState().GetMaxLevelID();
				if (_levelID <= 5)
				{
					ui.ShowTip("Complete CAREER 5 to unlock DEFENSE.");
					return;
				}
				DynamicData.Instance.gameMode = GameMode.DEFEND;
				// Picks a level from 3000 to 3003.
				DynamicData.Instance.SelectLevel = UnityEngine.Random.Range(3000, 3004);
				UIMgr.Instance.SetUIEnable(false);
				FadeAnimationScript.GetInstance().FadeInBlack(delegate ()
				{
					DynamicData.Instance.targetScene = "Zombie3D_1_" + DynamicData.Instance.SelectLevel.ToString();
					Application.LoadLevel("loading");
					DynamicData.Instance.levelStartTime = Time.time;
					GameApp.SendStartGameLog();
					GameApp.SendPageLog(false, UIPage.UIDaily.ToString(), UIPage.UIDaily.ToString() + "_btnGo", DynamicData.Instance.gameMode.ToString());
				});
				break;
			case DailyTask.REWARD_LEVEL:
				int levelID = GameApp.GetInstance().GetGameState().GetMaxLevelID();
				if (levelID <= 3)
				{
					ui.ShowTip("Complete CAREER 3 to unlock BOUNTY TASK.");
					return;
				}
				UILevel level = UIMgr.Instance.GetUI(UIPage.UILevel) as UILevel;
				// Besides the level gate, a bounty level needs UILevel to report that reward mode
				// is ready.
				if (!level.GetIsRewardModeReady())
				{
					ui.ShowTip("No BOUNTY TASKS available,please wait a little later.");
					return;
				}
				DynamicData.Instance.gameMode = GameMode.REWARD;
				// The reward timer is saved only after both gates have passed.
				TimeMgr.Instance.SaveTimeRecorder(TimeMgr.RewardTimeKey);
				// Picks a level from 1001 to 1007.
				DynamicData.Instance.SelectLevel = UnityEngine.Random.Range(1001, 1008);
				UIMgr.Instance.SetUIEnable(false);
				FadeAnimationScript.GetInstance().FadeInBlack(delegate ()
				{
					DynamicData.Instance.targetScene = "Zombie3D_1_" + DynamicData.Instance.SelectLevel.ToString();
					Application.LoadLevel("loading");
					DynamicData.Instance.levelStartTime = Time.time;
					GameApp.SendStartGameLog();
					GameApp.SendPageLog(false, UIPage.UIDaily.ToString(), UIPage.UIDaily.ToString() + "_btnGo", DynamicData.Instance.gameMode.ToString());
				});
				break;
			case DailyTask.LOTTERY:
				// The lottery just swaps pages, with no fade and no level load.
				UIMgr.Instance.HideUI(UIPage.UIDaily, true);
				UIMgr.Instance.ShowUI(UIPage.UILottery);
				break;
			case DailyTask.SHARE_GAME:
				{
					// Progress, 5 diamonds, the save and the share-day record all happen inside
					// the share callback, once the share has succeeded.
					GMGSDK.GMGSDK.ShareFacebook(delegate (bool result)
					{
						// A failed share returns without changing anything.
						if (!result) return;
						DailyTaskMgr.Instance.AddDailyTaskNum(DailyTask.SHARE_GAME, 1, true);
						GameApp.GetInstance().GetGameState().Alert_diamond(5);
						UIMgr.Instance.ShowUIGetReward(0, 5, string.Empty);
						GameApp.GetInstance().Save();
						System.DateTime now = DateTime.Now;
						// The share day is stored as YYYYMMDD digits; for example, month 3 and day
						// 7 add 300 + 7 = 307 to the year times 10000.
						PlayerPrefs.SetInt(UICover.ShareRecorderKey, now.Year * 10000 + now.Month * 100 + now.Day);
						PlayerPrefs.Save();
						GameApp.SendPageLog(false, UIPage.UIDaily.ToString(), UIPage.UIDaily.ToString() + "_btnShare", string.Empty);
						// RefreshPage redraws the list with the new share count.
						ui.RefreshPage();
					}, string.Empty);
					break;
				}
			case DailyTask.UPGRADE_GUN:
			case DailyTask.BUY_GUN:
				{
					UIMgr.Instance.SetUIEnable(false);
					// Gun tasks fade out over 0.3 s and open gun selection on the equipped gun
					// index. UI input comes back only after the second fade, so it stays blocked
					// through both.
					FadeAnimationScript.GetInstance().FadeInBlack(0.3f, delegate ()
					{
						UIMgr.Instance.HideUI(UIPage.UIDaily, true);
						UIMgr.Instance.HideUI(UIPage.UILevel, true);
						UIMgr.Instance.ShowUI(UIPage.UISelectGun, DynamicData.Instance.playerEquiGunIndex, 0);
						FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate ()
						{
							UIMgr.Instance.SetUIEnable(true);
						});
					});
					break;
				}
		}
	}
}
