/*
 * Drives the endless-mode arena page. RefreshPage reads completed, claimed and score values from
 * GameState, then chooses the waves to show, fills the reward cards, totals unclaimed rewards and
 * lays out the summary and badge, in that order because each step uses fields the earlier ones
 * set. The totals persist in fields across calls and are cleared only when OnGetPressed pays them
 * out, marks every completed wave as claimed, saves and refreshes the page.
 */
using UnityEngine;
using System;
using Zombie3D;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIArena : BaseUI {
    public Image badge;
	protected List<int> showWaves = new List<int>();
	protected List<string> totalGuns = new List<string>();
	public Image badgeDesc;
    public ArenaReward[] levelRewards;
	public RectTransform reward;
	public RectTransform rewardCash;
	public RectTransform rewardDia;
	public RectTransform rewardGun;
	public Text rank;
	/// <summary>
	/// Row index is how many reward kinds are shown; columns give x offsets in gun, cash, diamond
	/// order.
	/// </summary>
	protected int[,] rewardPos = new int[,]{ {0, 0, 0}, {0, 0, 0}, { -100, 100, 0 }, { -150, 0, 150 } };
	public Image rewardGunSprite;
    
	public Text cashText;
	public Text diaText;
	public GameObject[] gotRewardBtns;
	public Sprite[] allBadgeDesc;
	public Sprite bgComplete;
	public Sprite bgGot;
	protected int maxWaves;
	protected int gotWaves;
	protected int recorderScore;
	protected GameState gameState;
	protected int totalCash;
	protected int totalDia;

	override public void RefreshPage(params int[] param){
		gameState = GameApp.GetInstance().GetGameState();
		maxWaves = gameState.endlessModeCompleteWave;
		gotWaves = gameState.endlessModeGotWave;
		recorderScore = gameState.endlessModeScore;
		int myRank = gameState.SeekMyRank(recorderScore);
		// A rank past the end of the rank list shows the fixed overflow text.
		if (myRank > gameState.GetAllRankInfo().Count) {
			rank.text = "RANK: >200";
		} else {
			rank.text = "RANK: " + myRank.ToString ();
		}
		SeekCurPos ();
		ShowWavesReward ();
		StatisticsReward ();
		ShowTotalGot ();
		GameApp.ShowAdAndVideo ((int)page, delegate {return;});
	}

	void SeekCurPos(){
		showWaves.Clear ();
		// Centres a window on maxWaves, clamped at wave 1 without repeats, then extends upward to
		// one wave per card. With five cards and maxWaves 1, the loop yields 1, 2, 3 and the fill
		// adds 4 and 5; with maxWaves 7 it gives 5 to 9.
		int start = maxWaves - levelRewards.Length/2;
		for (int i=0; i<5; ++i) {
			int oneLv = start+i <= 1 ? 1 : start+i;
			if (!showWaves.Contains (oneLv))
				showWaves.Add (oneLv);
		}
		while (showWaves.Count < levelRewards.Length)
			showWaves.Add (showWaves [showWaves.Count - 1] + 1);
	}

	void ShowWavesReward(){
		for (int i=0; i<levelRewards.Length; ++i) {
			// Reads showWaves backwards, so the first card gets the highest wave.
			int lv = showWaves[showWaves.Count-1-i];
			ArenaRewardInfo info = gameState.GetArenaRewardInfo (lv);
			Sprite bg = info.lv <= gotWaves ? bgGot : bgComplete;
			// A wave with neither cash nor diamonds is a gun reward; its sprite stays null if no
			// weapon has that name.
			if (info.cash == 0 && info.dia == 0) {
				Sprite gunImage = null;
				foreach (Weapon w in gameState.GetWeapons())
					if (w.Name == info.gunName) {
						gunImage = w.GunSprite;
						break;
										}
				levelRewards [i].Init (info.lv, info.gunName, gunImage, bg, info.lv == maxWaves);
			} else {
				levelRewards [i].Init (info.lv, info.cash, info.dia, bg, info.lv == maxWaves);
			}
		}
	}

	void StatisticsReward(){//统计以获得的奖励，只能大于等于，不能加或减
		if (gotWaves == maxWaves) {
			return;
		}

		// Adds every completed but unclaimed wave onto the running totals; when nothing is pending
		// the texts are left unchanged.
		for (int lv = gotWaves+1; lv <= maxWaves; ++lv) {
			ArenaRewardInfo info = gameState.GetArenaRewardInfo (lv);
			totalCash += info.cash;
			totalDia += info.dia;
			// The text "null" marks a wave without a gun.
			if (info.gunName != "null")
				totalGuns.Add (info.gunName);
		}

		cashText.text = totalCash.ToString ();
		diaText.text = totalDia.ToString ();
	}

	public void ShowTotalGot(){
		reward.gameObject.SetActive (totalCash == 0 && totalGuns.Count == 0 && totalDia == 0);
		rewardGun.gameObject.SetActive (!(totalGuns.Count == 0));
		rewardCash.gameObject.SetActive (!(totalCash == 0));
		rewardDia.gameObject.SetActive (!(totalDia == 0));
		if (totalGuns.Count != 0) {
			foreach (Weapon w in gameState.GetWeapons())
				if (w.Name == totalGuns [totalGuns.Count - 1]) {
					rewardGunSprite.sprite = w.GunSprite;
					break;
										}
		}

		// Counts the visible kinds and places each at the next free column: with cash and diamonds
		// only, len is 2, so cash goes to -100 and diamonds to 100.
		int len = Convert.ToInt32 (totalGuns.Count != 0) + Convert.ToInt32 (totalCash != 0) + Convert.ToInt32 (totalDia != 0);
		float y = -220f;
		int k = 0;
		if (len != 0) {
			rewardGun.anchoredPosition = (totalGuns.Count == 0) ? Vector2.zero : new Vector2 (rewardPos [len, k], y);
			k += Convert.ToInt32 (totalGuns.Count != 0);
			rewardCash.anchoredPosition = (totalCash == 0) ? Vector2.zero : new Vector2 (rewardPos [len, k], y);
			k += Convert.ToInt32 (totalCash != 0);
			rewardDia.anchoredPosition = (totalDia == 0) ? Vector2.zero : new Vector2 (rewardPos [len, k], y);
		}
		gotRewardBtns [0].SetActive (!(len == 0));
		gotRewardBtns [1].SetActive (!(len == 0));

		// One badge per ten waves: maxWaves 25 gives index 2, and anything up to 10 gives 0.
		int level = Mathf.Clamp((maxWaves - 1)/10, 0, Singleton<ResourceConfigScript>.Instance.arenaRankIcon.Length - 1);
		badge.sprite = Singleton<ResourceConfigScript>.Instance.arenaRankIcon [level];
		badgeDesc.sprite = allBadgeDesc [level];
		badge.SetNativeSize ();
	}

	override public void OnKeyBackPressed(){
		OnBackPressed ();
	}

	public void OnRankPressed(){
		Singleton<UIMgr>.Instance.ShowUI (UIPage.UIRank);
	}

	public void OnDoublePressed(){
		// Doubles the pending totals, then claims them the same way as the plain button.
		totalCash *= 2;
		totalDia *= 2;
		OnGetPressed ();
	}

	public void OnGetPressed(){
		gameState.Alert_cash(totalCash);
		gameState.Alert_diamond(totalDia);
		List<Weapon> weapons = GameApp.GetInstance().GetGameState().GetWeapons();
		// Each name matching a weapon is marked owned and removed, so the popup only receives a
		// gun name that matched no weapon, or an empty string.
		foreach (Weapon w in weapons)
			if (totalGuns.Contains(w.Name))
			{
				w.Exist = WeaponExistState.Owned;
				GameApp.GetInstance ().Save();
				totalGuns.Remove(w.Name);
			}
		string gunName = totalGuns.Count == 0 ? string.Empty : totalGuns [0];
		Singleton<UIMgr>.Instance.ShowUIGetReward (totalCash, totalDia, gunName);
		totalGuns.Clear ();
		totalCash = 0;
		totalDia = 0;
		// Setting claimed equal to completed makes the following RefreshPage find nothing pending
		// and show the empty reward state.
		gameState.endlessModeGotWave = gameState.endlessModeCompleteWave;
		GameApp.GetInstance().Save();
		UILevel level = (UILevel)Singleton<UIMgr>.Instance.GetUI (UIPage.UILevel);
		level.RefreshEndlessEntryPoint ();
		RefreshPage ();
	}

	public void OnStartPressed(){
		Singleton<DynamicData>.Instance.gameMode = GameMode.ENDLESS;
		// The upper bound is exclusive, so the level is 2000 or 2001, and it names the scene
		// loaded after the fade.
		Singleton<DynamicData>.Instance.SelectLevel = UnityEngine.Random.Range (2000, 2002);
		Singleton<UIMgr>.Instance.SetUIEnable (false);
		FadeAnimationScript.GetInstance ().FadeInBlack (delegate {
			Singleton<DynamicData>.Instance.targetScene = "Zombie3D_1_" + Singleton<DynamicData>.Instance.SelectLevel.ToString();
			Application.LoadLevel ("loading");
			Singleton<DynamicData>.Instance.levelStartTime = Time.time;
			GameApp.SendStartGameLog();
		});
		Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.NORMAL_LEVEL, 1, true);
		GameApp.SendPageLog (false, page.ToString(), page.ToString()+"_btnStart", Singleton<DynamicData>.Instance.gameMode.ToString());
	}

	public void OnBackPressed() {
		Singleton<SoundManager>.Instance.PlayEffect (Singleton<ResourceConfigScript>.Instance.btnAudio);
		Singleton<UIMgr>.Instance.HideUI (page, true);
	}

    /// <summary>
    /// Editor helper that lays out the two-reward case by hand, using the same x values as row 2 of
    /// rewardPos.
    /// </summary>
    [ContextMenu("两种奖励")]
    public void SetRewardsNum()
    {
        rewardGun.gameObject.SetActive(false);
        Vector2 cash = rewardCash.anchoredPosition;
        Vector2 dia = rewardDia.anchoredPosition;
        rewardCash.anchoredPosition = new Vector2(-100, cash.y);
        rewardDia.anchoredPosition = new Vector2(100, dia.y);
    }
}

/// <summary>
/// Per-wave arena reward; cash and dia both zero makes ShowWavesReward treat it as a gun reward.
/// </summary>
public class ArenaRewardInfo{
	public int lv;
	public int cash;
	public int dia;
	public string gunName;
}
