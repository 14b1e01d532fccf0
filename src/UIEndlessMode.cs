/*
 * In-game display for endless mode. It shows the wave start and end tips, and a 3-2-1-START
 * countdown whose last step tells the EndlessModeCtrl to start spawning enemies. It also shows the
 * wave score, the remaining enemy count, the countdown time, and a buff panel with icon, name,
 * sound and remaining-time slider. The lucky-box tip closes itself after 2 seconds. Tween lists
 * are filled in the inspector and played by id.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Zombie3D;
public class UIEndlessMode : BaseUI 
{
	[SerializeField,Space(10),Header("入场效果:id = tipIn")]
	public List<DOTweenAnimation> tipIn = new List<DOTweenAnimation>();
	[SerializeField,Header("出场效果:id = tipOut")]
	public List<DOTweenAnimation> tipOut = new List<DOTweenAnimation>();
	[SerializeField,Header("开始倒计时: id = count")]
	public List<DOTweenAnimation> tipCount = new List<DOTweenAnimation>();
	[SerializeField,Header("luckyBox: id = luckyBox")]
	public List<DOTweenAnimation> tipBox = new List<DOTweenAnimation>();
	[SerializeField,Header("luckyBox: id = buffcome")]
	public List<DOTweenAnimation> buffCome = new List<DOTweenAnimation>();

	public Text timeLabel;
	public Text countLabel;
	public DOTweenAnimation timeAni;
	public DOTweenAnimation scoreAni;
	public Text scoreLabel;
	[CNName("波次描述")]
	public Text desc;
	[CNName("剩余僵尸")]
	public Text enemyNum;
	public DOTweenAnimation enemyNumAnimation;
	public GameObject buffRoot;
	public Image buffIcon;
	public Slider buffSlider;
	public Image buffName;
	
	public Sprite[] icons;
	public Sprite[] names;

	public AudioClip[] buffAudio;
	public AudioClip[] countAudio;
	
	private int countNum = 0;
	/// <summary>
	/// Must be set through SetSceneCtrl before DoCount reaches START, which calls it.
	/// </summary>
	private EndlessModeCtrl sceneCtrl;
	private int waveAddScore = 0;
	private int countStartNum = 3;

	
	public override void RefreshPage(params int[] param)
	{
	}
	
	public override void OnKeyBackPressed()
	{
	}

	public void SetEnemyNum(int num)
	{
		enemyNum.text = num.ToString();
	}
	
	public void SetSceneCtrl(EndlessModeCtrl ctrl)
	{
		sceneCtrl = ctrl;
	}
	
	public void SetCountTime(int _time)
	{
		timeLabel.text = _time.ToString();
	}
	
	public void ResetWaveAddScore()
	{
		waveAddScore = 0;
		scoreLabel.text = "0";
	}
	
	/// <summary>
	/// AddWaveScore accumulates into waveAddScore. SetWaveScore changes only the label and leaves
	/// the accumulator alone.
	/// </summary>
	public void AddWaveScore(int num)
	{
		waveAddScore += num;		
		scoreLabel.text = waveAddScore.ToString();
	}
	
	public void SetBuffEnable(bool isEnable, BuffType type = BuffType.NONE)
	{
		buffRoot.SetActive(isEnable);
		if (isEnable)
		{
			// The BuffType value indexes icons, names and buffAudio, so each array must cover
			// every type passed in.
			buffIcon.sprite = icons[(int)type];
			buffName.sprite = names[(int)type];
			Singleton<SoundManager>.Instance.PlayEffect(buffAudio[(int)type]);
		}
		if (isEnable)
		{
			for (int i = 0; i < buffCome.Count; i++)
			{
				buffCome[i].DORestartById("buffcome");
			}
		}
		else
		{
			for (int i = 0; i < buffCome.Count; i++)
			{
				buffCome[i].DOPlayBackwardsById("buffcome");
			}
		}
	}

	public void SetBuffLastTime(float lastTime)
	{
		// A lastTime of 30 fills the slider and 15 fills it halfway.
		buffSlider.value = lastTime/30;
	}

	/// <summary>
	/// 执行tip入场动画
	/// </summary>
	public void DoTipInAnimation(int waveIndex)
	{
		desc.text  = "WAVE " + waveIndex + " START";
		for (int i = 0 ; i < tipIn.Count ; i ++)
		{
			// Rewinding first replays the tip from its start.
			tipIn[i].DORewind();
			tipIn[i].DORestartById("tipIn");
		}
	}

	public void DoTipInRewind()
	{
		for (int i = 0 ; i < tipIn.Count ; i ++)
		{
			tipIn[i].DORewind();	
		}
	}
	
	/// <summary>
	/// 执行tip出场动画
	/// </summary>
	public void DoTipOutAnimation()
	{
		for (int i = 0 ; i < tipOut.Count ; i ++)
		{
			tipOut[i].DORestartById("tipOut");	
		}
	}
	
	public void DoTipLuckyBox()
	{
		for (int i = 0 ; i < tipBox.Count ; i ++)
		{
			tipBox[i].DORestartById("luckyBox");
		}
		//等待，2s后关闭luckybox
		StartCoroutine(HideLuckyBox());
	}
	
	private IEnumerator HideLuckyBox()
	{
		// The lucky-box tip plays backwards 2 seconds after it was shown.
		yield return new WaitForSeconds(2);
		for (int i = 0; i < tipBox.Count; i++)
		{
			tipBox[i].DOPlayBackwardsById("luckyBox");
		}
	}
	
	public void SetWaveScore(int Score)
	{
		scoreLabel.text = Score.ToString();
	}
	
	public void DoCount()
	{
		// Successive calls give 3, 2, 1, then 0, which shows START. The call after START starts
		// again at 3.
		countNum = countNum == 0 ? countStartNum : --countNum;
		countLabel.gameObject.SetActive(true);
		countLabel.text = countNum != 0 ? countNum.ToString() : "START";
		
		if (countNum == 0)
		{
			// The scale is reset to one for the START text, and the timer, score and enemy-count
			// panels tween in.
			countLabel.transform.localScale = Vector3.one;
			timeAni.DORestart();
			scoreAni.DORestart();
			enemyNumAnimation.DORestart();
			sceneCtrl.DoStartSpawnEnemy();
			// After fading, the label is hidden and its color restored, so the next countdown
			// starts opaque.
			countLabel.DOFade(0, 1f).SetDelay(0.5f).SetEase(Ease.OutQuint).OnComplete(delegate () {
				countLabel.gameObject.SetActive(false);
				countLabel.color = Color.white;
			});
			// countAudio[1] plays on START and countAudio[0] on the digits, so at least two clips
			// are needed.
			Singleton<SoundManager>.Instance.PlayEffect(countAudio[1]);
		}
		else
		{
			Singleton<SoundManager>.Instance.PlayEffect(countAudio[0]);
			for (int i = 0; i < tipCount.Count; i++)
			{
				tipCount[i].DORestart();
			}
		}		
	}
	
	public void HideCountTime()
	{
		// Plays backwards the three panel tweens that START played forward.
		timeAni.DOPlayBackwards();
		scoreAni.DOPlayBackwards();
		enemyNumAnimation.DOPlayBackwards();
	}
}
