/*
 * One slot of the daily sign-in reward strip. Awake takes the slot index from the object's name
 * and caches the sign-in day count. OnEnable compares the two to show the slot as received,
 * today's or not yet available. OnclickReward grants the reward through the game state, advances
 * SignManager's counters and saves.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class DayReward : MonoBehaviour
{
	[CNName("奖励类型")]
	public TipType type;

	[CNName("奖励内容")]
	public string rewardContent;

	public Text DayNum;
	public Text RewardConut;

	public Image imgReward;

	public Image imgToday;

	public GameObject btnClose;

	public Image Imgbtn;

	public Sprite[] btnArray;

	int loginDayNum;
	int current;
	GameObject button;

	protected Weapon wp;

	private void Awake()
	{
		button = transform.Find("Button").gameObject;
		loginDayNum = SignManager.Instance.nAlreadyLoginDayNum;
		// The name's characters from the fourth one on must parse as an integer; a 3 there gives
		// slot index 2.
		current = Int32.Parse(gameObject.name.Substring(3)) - 1;

		if (type != TipType.BUYGUN)
		{
			// Non-gun rewards need a numeric rewardContent, or Parse throws.
			RewardConut.text = "+" + Int32.Parse(rewardContent);
		}
			
		if (type == TipType.BUYGUN)
		{
			List<Weapon> weapons = GameApp.GetInstance().GetGameState().GetWeapons();

				foreach (Weapon item in weapons)
				{
				if (item.Name == rewardContent)
				{
					wp = item;
					break;
				}
				}
		}

		switch (type)
		{
			case TipType.CASH:
				imgReward.sprite = ResourceConfigScript.Instance.coinIcon;
				break;
			case TipType.DIAMOND:
				imgReward.sprite = ResourceConfigScript.Instance.diamondIcon;
				break;
		}
	}

	private void OnEnable()
	{
        // loginDayNum is captured in Awake. Slots before that day are already received, and the
        // slot at index loginDayNum-1 is today's.
        if (loginDayNum > current + 1)
        {
            DayNum.text = "RECEIVED";
            Imgbtn.gameObject.SetActive(false);
        }
        // Only today's slot keeps a usable button; past and future slots are made
        // non-interactable.
        if (loginDayNum != current + 1)
		{
			button.GetComponent<Button>().interactable = false;
			imgToday.gameObject.SetActive(false);
		}
		else
		{
            if (!SignManager.Instance.bIsLoginRewardGotten)
			{
				Imgbtn.sprite = btnArray[1];
				button.GetComponent<Button>().interactable = true;
			}
			else
			{
				DayNum.text = "RECEIVED";
				Imgbtn.sprite = btnArray[0];
				button.GetComponent<Button>().interactable = false;
				Imgbtn.gameObject.SetActive(false);
			}
			imgToday.gameObject.SetActive(true);
		}
	}

	public void OnclickReward()
	{
        // The reward kind comes from SignManager's rewardType at this slot's index, not from the
        // serialized type field. The amount or gun name still comes from rewardContent.
        TipType _type = SignManager.Instance.rewardType[current];
		switch (_type)
		{
			case TipType.CASH:
			{
				GameApp.GetInstance().GetGameState().Alert_cash(int.Parse(rewardContent));
					UIMgr.Instance.ShowUIGetReward(int.Parse(rewardContent), 0, string.Empty);
					break;
				}
			case TipType.DIAMOND:
			{
				GameApp.GetInstance().GetGameState().Alert_diamond(int.Parse(rewardContent));
					UIMgr.Instance.ShowUIGetReward(0, int.Parse(rewardContent), string.Empty);
					break;
				}
			case TipType.BUYGUN:
			{
				Weapon wp = GameApp.GetInstance().GetGameState().GetWeaponByName(rewardContent);
				wp.Exist = WeaponExistState.Owned;

                UIMgr.Instance.ShowUIGetReward(0, 0, rewardContent);
                break;
			}
		}

		DayNum.text = "RECEIVED";
		btnClose.SetActive(true);
		button.GetComponent<Button>().interactable = false;
		Imgbtn.sprite = btnArray[0];
		Imgbtn.gameObject.SetActive(false);
        // Both counters are written to SignManager and then saved; the loginDayNum cached in Awake
        // keeps its old value.
        SignManager.Instance.bIsLoginRewardGotten = true;
        SignManager.Instance.nAlreadyLoginDayNum += 1;
        GameApp.GetInstance().Save();
    }
}
