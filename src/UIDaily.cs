/*
 * Daily task page. RefreshPage reads daily energy, clamped to 0..100, into a fill bar and a label.
 * It initializes every task item and repositions them with completed items first. It then
 * initializes each reward box with its cash and diamond amounts and whether it has been claimed,
 * and requests an ad. ShowTip shows a message and replays its tweens. The context-menu entries
 * repeat the refresh steps or show a tip from the editor.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Zombie3D;

public class UIDaily : BaseUI 
{
	public List<DailyItemInfo> allItems = new List<DailyItemInfo>();
	[CNName("进度条")]
	public Image percent;
	[CNName("标题")]
	public Text title;
	[CNName("提示文字")]
	public Text tip;
	public int[] boxCash;
	public int[] boxDia;
	public List<DailyBoxInfo> box;
	protected int dailyEnegery;
	
	public override void RefreshPage(params int[] param)
	{
		//==============进度条读取=================
		dailyEnegery = Mathf.Clamp(Singleton<DailyTaskMgr>.Instance.GetDailyEnegeryNum(), 0,100);
		// For example, 40 energy gives a fill of 0.4.
		percent.fillAmount = dailyEnegery/100f;
		title.text = dailyEnegery.ToString();
		
		//==============条目读取=====================
		foreach (DailyItemInfo info in allItems)
		{
			// Items are initialized before SortItem reads isComplete.
			info.Init(this);
		}
		SortItem();
		for (int i = 0 ; i < box.Count; i++)
		{
			// boxCash and boxDia are indexed by box position, so each must have at least box.Count
			// entries.
			box[i].Init(boxCash[i], boxDia[i], i, Singleton<DailyTaskMgr>.Instance.GetDailyBoxGot(i));
		}
		GameApp.ShowAdAndVideo((int)page, (result, adType, code, cdTime) => 
		{
		});
	}
	
	/// <summary>
	/// 进行排序
	/// 1.将已完成项往上移
	/// </summary>
	public void SortItem()
	{
		// The slot counter starts at 0 and increments before each placement, so slots sit at y =
		// -52.5 + 105n: 52.5, 157.5, and so on. Completed items take the first slots in list
		// order, then incomplete ones.
		int sortIndex = 0;
		for (int i = 0; i < allItems.Count; i++)
		{
			if (allItems[i].isComplete)
			{
				sortIndex++;
				allItems[i].transform.localPosition = new Vector3(0, -52.5f + 105 * sortIndex, 0);
			}
		}
		for (int i = 0; i < allItems.Count; i++)
		{
			if (!allItems[i].isComplete)
			{
				sortIndex++;
				allItems[i].transform.localPosition = new Vector3(0, -52.5f + 105 * sortIndex, 0);
			}
		}
	}
	
	public void ShowTip(string str)
	{
		tip.text = str;
		tip.gameObject.SetActive(true);
		DG.Tweening.DOTweenAnimation[] anis = tip.gameObject.GetComponents<DG.Tweening.DOTweenAnimation>();
		foreach (DG.Tweening.DOTweenAnimation ani in anis)
		{
			// Rewinding before restarting makes the tip replay from its start even if it is
			// mid-animation.
			ani.DORewind();
			ani.DORestart();
		}
	}
	
	[ContextMenu("ShowTip")]
	private void ShowTip()
	{
		ShowTip("BLABLABALBLABALB");
	}
	
	[ContextMenu("测试")]
	public void test()
	{
		// The editor test forces energy to 100 and skips the ad request.
		dailyEnegery = 100; 
		percent.fillAmount = dailyEnegery/100f;
		title.text = dailyEnegery.ToString();
		
		//==============条目读取=====================
		foreach (DailyItemInfo info in allItems)
		{
			info.Init(this);
		}
		SortItem();
		for (int i = 0 ; i < box.Count; i++)
		{
			box[i].Init(boxCash[i], boxDia[i], i, Singleton<DailyTaskMgr>.Instance.GetDailyBoxGot(i));
		}
	}
	
	public override void OnKeyBackPressed()
	{
		Singleton<SoundManager>.Instance.PlayEffect(Singleton<ResourceConfigScript>.Instance.btnAudio);
		Singleton<UIMgr>.Instance.HideUI(page, true);
	}
}
