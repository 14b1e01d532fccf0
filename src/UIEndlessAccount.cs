/*
 * Result screen after an endless-mode wave. RefreshPage takes a win flag, the wave score and the
 * wave index. It pauses play, shows Next or Retry, adds the score to the scene total on a win, and
 * rolls and grants the wave's cash and diamonds. It then raises the stored best score and best
 * wave and saves. After DoStartScoreChangeAnimation, Update runs the score count from the wave
 * score down to 0 while the total label counts up. Next resumes the same scene and invokes the
 * registered callback. Retry reloads the level scene, and Back fades to Main.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using System.Collections.Generic;
using DG.Tweening;
using Zombie3D;

/// <summary>
/// Reward row for a wave: dia and probability are parallel semicolon-separated lists, read together
/// by InitShowData.
/// </summary>
public class ArenaRewardInGame
{
	public int lv;

	public int cash;

	public string dia;

	public string probability;
}

public class UIEndlessAccount : BaseUI
{
	/// <summary>
	/// Update does nothing until this is set by DoStartScoreChangeAnimation, and it is cleared when
	/// the count ends.
	/// </summary>
	protected bool startText = false;

	protected int endValue = 0;

	/// <summary>
	/// Counts down from the wave score toward endValue at deltaPerSec units per second.
	/// </summary>
	protected float counter = 0;

	protected float deltaPerSec = 0;
	
	public Text scoreLabel;
	public Text addScoreLabel;
	public Image title;
	public GameObject btnRetry;
	public GameObject btnNext;
	public Button btnDouble;
	public Sprite spWin;
	public Sprite spFail;

	public Text textMissionCash;

	public Text textMissionDia;

	public Text killCash;

	public Text headShotCash;

	public Text totalCash;

	public Text totalDia;
	[CNName("数字滚动音效")]
	public AudioClip number_loop;
	public float scoreChangeTime = 2f;

	[Space(10)]
	[SerializeField,Header("出场 id = comeout")]
	public List<DOTweenAnimation> comeout = new List<DOTweenAnimation>();
	
	protected bool isWin;
	protected int score;
	protected int waveIndex;
	protected int totalScore;
	private NoneParamDelegate checkAccountResult;
	private GameScene gameScene;
	private GameState gameState;
	private int killNum;
	private int headShotNum;
	private int missionCash;
	private int missionDia;
	private AudioSource loopSources;

	public override void RefreshPage(params int[] param)
	{
		gameState = GameApp.GetInstance().GetGameState();
		gameScene = GameApp.GetInstance().GetGameScene();
		gameScene.ClearPlayerBuff();
		gameScene.EnablePlayer(false);
		gameScene.PlayingState = PlayingState.GamePause;
		// param needs at least three entries: 1 in the first means a win, then the score, then the
		// wave index.
		this.isWin = param[0] == 1;
		this.score = param[1];
		this.waveIndex = param[2];
		
		this.btnRetry.SetActive(!this.isWin);
		this.btnNext.SetActive(this.isWin);
		this.title.sprite = this.isWin ? this.spWin : this.spFail;
		
		// The total is captured before adding the score, so Update can show the old total plus the
		// part counted off so far.
		totalScore = gameScene.EndLessTotalScore;
		if (isWin)
		{
			gameScene.EndLessTotalScore += score;
		}
		scoreLabel.text = totalScore.ToString();

		this.InitShowData();

		this.endValue = 0;
		this.counter = this.score;
		// A score of 300 over 2 seconds gives -150 per second.
		this.deltaPerSec = (this.endValue - this.counter) / this.scoreChangeTime;
		// Small rates are raised to a magnitude of 10. A score of 10 gives -5, raised to -10, so
		// the count takes 1 second. With a score of 0 the first Update ends the count at once.
		this.deltaPerSec = Mathf.Abs(this.deltaPerSec) < 10f ? 10f * Mathf.Sign(this.deltaPerSec) : this.deltaPerSec;
		this.addScoreLabel.text = "+" + ((int)this.counter).ToString();

		for (int i = 0 ; i < comeout.Count ; i ++)
		{
			comeout[i].DORewind();
			comeout[i].DORestart();
		}
		
		// Best score and best wave are only ever raised, never lowered.
		if (gameScene.EndLessTotalScore > gameState.endlessModeScore)
		{
			gameState.endlessModeScore = gameScene.EndLessTotalScore;
		}
		if (waveIndex > gameState.endlessModeCompleteWave)
		{
			gameState.endlessModeCompleteWave = waveIndex;
		}
		GameApp.GetInstance().Save();
		
		GameApp.SendPageLog(true, UIPage.UIInGame.ToString(), UIPage.UIEndlessAccount.ToString(), waveIndex.ToString());
	}

	/// <summary>
	/// The looping count sound is stopped so it does not outlive the page.
	/// </summary>
	public void OnDestroy()
	{
		base.OnDestroy();

		if (this.loopSources != null)
		{
			this.loopSources.Stop();
			this.loopSources = null;
		}
	}

	public void OnDisable()
	{
		if (this.loopSources != null)
		{
			this.loopSources.Stop();
			this.loopSources = null;
		}
	}

	private void InitShowData()
	{
		this.killNum = DynamicData.Instance.KillNum;
		this.headShotNum = DynamicData.Instance.HeadShotNum;

		ArenaRewardInGame reward = GameApp.GetInstance().GetGameState().GetArenaRewardInGame(waveIndex);
		this.missionCash = reward.cash;

		// The probability entries act as cumulative thresholds against a roll of 0..99, and the
		// first entry at or above the roll picks the matching dia. With probability "50;100" and
		// dia "0;5", a roll of 30 gives 0 and a roll of 70 gives 5. If no entry reaches the roll,
		// missionDia is not assigned here.
		string[] dias = reward.dia.Split(';');
		string[] probabilities = reward.probability.Split(';');
		int random = UnityEngine.Random.Range(0, 100);
		for (int i = 0; i < probabilities.Length; i++)
		{
			if (random <= int.Parse(probabilities[i]))
			{
				this.missionDia = int.Parse(dias[i]);
				break;
			}
		}

		// The diamond line is hidden when no diamonds were rolled.
		this.textMissionDia.gameObject.SetActive(this.missionDia != 0);
		this.textMissionCash.text = this.missionCash.ToString();
		this.textMissionDia.text = this.missionDia.ToString();
		this.killCash.text = this.killNum.ToString();
		this.headShotCash.text = this.headShotNum.ToString();
		// Cash is kills + head shots + mission cash, each kill and head shot counting 1 here.
		this.totalCash.text = (this.killNum + this.missionCash + this.headShotNum).ToString();
		this.totalDia.text = this.missionDia.ToString();

		Zombie3D.GameApp.GetInstance().GetGameState().Alert_cash(killNum + missionCash + headShotNum);
		Zombie3D.GameApp.GetInstance().GetGameState().Alert_diamond(missionDia);
	}
	
	public override void OnKeyBackPressed()
	{
		OnBackPressed();
	}
	
	public void Update()
	{
		if(!startText) return;
		//累加器

		this.counter += this.deltaPerSec * Time.deltaTime;
		// The count ends when the remaining distance is within one frame's step, and the counter
		// snaps to endValue so no overshoot is shown.
		if(Mathf.Abs(counter - endValue) <= Mathf.Abs(deltaPerSec * Time.deltaTime))
		{
			this.counter = this.endValue;
			this.OnScoreChangeOver();
			this.startText = false;
			if (this.loopSources != null)
			{
				this.loopSources.Stop();
				this.loopSources = null;
			}
		}
		if (isWin)
		{
			// On a win, with a total of 1000, a score of 300 and the counter at 120, the label
			// shows 1180.
			scoreLabel.text = (totalScore + (int)(score - this.counter)).ToString();
		}
		this.addScoreLabel.text = "+" + ((int)this.counter).ToString();
	}
	
	public void DoStartScoreChangeAnimation()
	{
		startText = true;
		// The looping source is kept so the count's end, Next, disable and destroy can all stop
		// it.
		this.loopSources = Singleton<SoundManager>.Instance.PlayEffect(this.number_loop, true);
	}
	
	private void OnScoreChangeOver()
	{
		// The "+score" text fades out over 1 second after a 0.5 second delay.
		this.addScoreLabel.DOFade(0, 1f).SetEase(Ease.OutExpo).SetDelay(0.5f);
	}
	
	public void SetAccountResultBtnCallback(NoneParamDelegate callback)
	{
		this.checkAccountResult = callback;
	}
	
	public void OnRestartPressed()
	{
		Singleton<UIMgr>.Instance.SetUIEnable(false);
		Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
		GameApp.SendStartGameLog();
		FadeAnimationScript.GetInstance().FadeInBlack(delegate()
		{
			// The level scene name is built from the selected level number.
			Singleton<DynamicData>.Instance.targetScene = "Zombie3D_1_" + DynamicData.Instance.SelectLevel;
			Application.LoadLevel("loading");

			Singleton<DynamicData>.Instance.levelStartTime = Time.time;
			GameApp.SendPageLog(false, UIPage.UIEndlessAccount.ToString(), UIPage.UIEndlessAccount.ToString() + "_btnRestart", Singleton<DynamicData>.Instance.gameMode.ToString());
		});
	}

	public void OnNextPressed()
	{
		Singleton<UIMgr>.Instance.HideUI(this.page, true);
		GameApp.GetInstance().GetGameScene().EnablePlayer(true);
		GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GamePlaying;
		// The call passes false for the win flag and true for keeping the weapon.
		DynamicData.Instance.ClearLevelData(false, true);
		
		// The wave score is reset before the callback runs.
		gameScene.ResetWaveScore();
		
		if (checkAccountResult != null)
		{
			checkAccountResult();
		}

		if (this.loopSources != null)
		{
			this.loopSources.Stop();
			this.loopSources = null;
		}
	}

	public void OnDoublePressed()
	{
		GameApp.DoVideo(-10, delegate()
		                {
			// Labels show double, while Alert_cash and Alert_diamond receive the single amounts
			// again. With InitShowData's calls, that adds up to the doubled values.
			this.totalCash.text = ((this.killNum + this.missionCash + this.headShotNum) * 2).ToString();
			this.totalDia.text = (this.missionDia * 2).ToString();

			Zombie3D.GameApp.GetInstance().GetGameState().Alert_cash(killNum + missionCash + headShotNum);
			Zombie3D.GameApp.GetInstance().GetGameState().Alert_diamond(missionDia);
			GameApp.GetInstance().Save();

			// Disabling the button stops a further doubling from this page.
			this.btnDouble.interactable = false;
			GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_btnDouble");
		});
	}

	public void OnBackPressed()
	{
		Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
		
		gameScene.StopAllEnemy();
		// The time scale is restored to 1 before leaving the scene.
		Time.timeScale = 1;

		DynamicData.Instance.ClearLevelData(true, false);

		Singleton<UIMgr>.Instance.SetUIEnable(false);
		FadeAnimationScript.GetInstance().FadeInBlack(delegate() {
			Singleton<DynamicData>.Instance.targetScene = "Main";
			Application.LoadLevel("loading");
		});
	}

	[ContextMenu("test")]
	private void Test()
	{
		for (int i = 0 ; i < comeout.Count ; i ++)
		{
			comeout[i].DORewind();
			comeout[i].DORestart();
		}
	}

	[ContextMenu("收集出场动画")]
	private void GatherDTAni()
	{
		comeout.Clear();
		DG.Tweening.DOTweenAnimation[] anis = this.gameObject.GetComponentsInChildren<DG.Tweening.DOTweenAnimation>();
		foreach (DG.Tweening.DOTweenAnimation ani in anis)
		{
			// Only child tweens whose id is "comeout" are collected into the list that RefreshPage
			// replays.
			if (ani.id == "comeout")
			{
				comeout.Add(ani);
			}
		}
	}
}
