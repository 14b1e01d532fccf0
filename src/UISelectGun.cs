/*
 * Drives a weapon selection screen with two equip slots, where the player browses weapons of one
 * type, buys or pays for locked ones, equips owned ones and spins a 3D preview by dragging.
 * RefreshPage loads the game state, then SetInfo calls ShowEquipGun to pick a slot. That leads to
 * InitPageWithWeapon, which filters the list by type, and DoShowGun, which builds the model and
 * calls RefreshDatas to set the buttons. Most handlers index selectWeapons with selectIndex, so
 * that list must be filled before any of them runs. Drag input adds to deltaX, and Update eases
 * deltaX back to zero while it rotates the model.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Zombie3D;

public class UISelectGun : BaseUI, IPointerDownHandler, IDragHandler, IPointerUpHandler, IPointerExitHandler
{
	[CNName("购买价格")]
	public Text buyPrice;
	
	[CNName("购买按钮")]
	public Button btnBuy;
	
	[CNName("装备按钮")]
	public Button btnEquip;
	
	[CNName("已装备图片")]
	public Image hasEquiped;
	
	[CNName("计费按钮")]
	public Button btnCharge;
	
	[CNName("计费价格")]
	public Text chargePrice;
	
	[CNName("选中小点")]
	public Sprite selectPoint;
	
	[CNName("未选中小点")]
	public Sprite unselectPoint;
	
	[CNName("枪械模型绑定点")]
	public Transform gunModelParent;
	
	[CNName("枪械名称")]
	public Text[] equipGunName;
	
	[CNName("枪械图片")]
	public Image[] gunSprite;
	
	[CNName("战斗力")]
	public Text firePower;
	
	[CNName("返回按钮")]
	public GameObject btnBack;
	
	[CNName("枪械名称")]
	public Text gunName;
	
	[CNName("选中效果")]
	public GameObject[] btnEffect;
	
	[CNName("枪械价格图标")]
	public Image gunPriceIcon;
	
	[CNName("成就提示小红点")]
	public GameObject achievementRedPoint;
	
	[CNName("内推ICON")]
	public GameObject gmgIcon;
	#region 武器强化
	/// <summary>
	/// Only entry 1 is toggled; it is shown when the second slot is empty.
	/// </summary>
	public GameObject[] weaponAdd;
	/// <summary>
	/// Page dots, one per weapon in selectWeapons; dots beyond the list length are hidden.
	/// </summary>
	public Image[] points;
	/// <summary>
	/// InitPageWithWeapon matches these by GameObject name: "rifle", "pistol" or "shotgun".
	/// </summary>
	public Button[] gunTypeBtns;

	/// <summary>
	/// Each item gets the shown weapon on every model change and calls RefreshFirePower after an
	/// upgrade.
	/// </summary>
	public GunUpgradeItem[] upgradeItems;
	#endregion
	
	/// <summary>
	/// The type button currently marked as selected by being made non-interactable.
	/// </summary>
	protected Button selectedBtn;
	
	protected GameObject gunModel = null;
	
	/// <summary>
	/// Index into selectWeapons, not into allWeapons.
	/// </summary>
	protected int selectIndex = 0;
	
	protected GameState gameState;
	
	protected List<Weapon>	allWeapons;
	
	[CNName("最大角速度")]
	public float maxRotateSpeed = 0.5f;

	protected List<Weapon> selectWeapons = new List<Weapon>();
	
	/// <summary>
	/// The highlighted equip slot, 0 or 1; it starts at -1 so the first ShowEquipGun call is not
	/// skipped by its same-slot check.
	/// </summary>
	protected int selectEquipedWeaponIndex = -1;

    protected bool isTouchGunModel = false;
    /// <summary>
    /// Drag rotation, in degrees, that Update has not yet applied to the model.
    /// </summary>
    protected float deltaX = 0;

	/// <summary>
	/// The page OnBackPressed returns to.
	/// </summary>
	protected UIPage fromPage;
	
	public override void RefreshPage(params int[] param)
	{
		gameState = GameApp.GetInstance().GetGameState();
		allWeapons = GameApp.GetInstance().GetGameState().GetWeapons();
		Singleton<AchievementInfoManager>.Instance.JudgeAchievement();
		RefreshAchieveRedPoint();

		// The callbacks are reassigned on every refresh, so an upgrade always updates this page's
		// fire power label.
		foreach (GunUpgradeItem item in upgradeItems)
		{
			item.upgradeCallBack = RefreshFirePower;
		}
		// param[0] is the slot to show and param[1] is the previous page as an int; callers must
		// pass both.
		SetInfo(param[0], (UIPage)param[1]);
		
		GameApp.ShowAdAndVideo((int)page, delegate(bool result, PushType adType, AdPlayResultCode code, int cdTime) { });
		
		//开启首页签到界面
		if(!SignManager.Instance.bIsLoginRewardGotten&&SignManager.Instance.nAlreadyLoginDayNum<8)
		{
			// Invoke finds the method by its string name, so renaming OnSignPressed would silently
			// stop the sign-in popup, which opens after 0.5 s.
			Invoke("OnSignPressed",0.5f);
		}

        #region 刷新原生广告
        DoGMGAD();
        #endregion

    }
    #region 原生推广位
    private void DoGMGAD()
    {
        // The data arrives asynchronously; the promotion icon stays hidden unless both the data
        // and the icon download succeed.
        GMGSDK.GMGSDK.GetGamePromotionData(false, (int)page,delegate (List<GameShowData> datas)
        {
            if (datas == null || datas.Count == 0)
            {
                Debug.LogError("没有获取到原生广告数据");
                return;
            }
            for (int i=0;i<datas.Count;i++)
            {
                Debug.LogError(datas[i].id + "=>" + datas[i].packageName);
            }
            //显示随机一个原生广告
            mDisplayPushData =datas[Random.Range(0, datas.Count)];
            //下载图片
            StartCoroutine(DownLoadSprite(mDisplayPushData));
            
        });
    }
	//点击按钮推广
	public void OnGMGPressed()
    {
        // mDisplayPushData is set only inside the promotion callback, and the icon that leads here
        // is activated only after that.
        mDisplayPushData.clickEvt((int)page);
    }
	protected GameShowData mDisplayPushData;
	/// <summary>
	/// The parameter shadows the field of the same name.
	/// </summary>
	IEnumerator DownLoadSprite(GameShowData mDisplayPushData)
	{
		WWW www = new WWW(mDisplayPushData.icon);
		yield return www;
		if (www.isDone&&www.error==null)
		{
			Texture2D myTexture =www.texture;
			// Wraps the whole downloaded texture in a sprite with a centred pivot.
			Sprite sp = Sprite.Create(myTexture, new Rect(0, 0, myTexture.width, myTexture.height), new Vector2(0.5f, 0.5f));
			Debug.Log("下载完成！");
			gmgIcon.SetActive(true);
			gmgIcon.GetComponent<Image>().sprite = sp;
        }
    }
    #endregion
    public void OnSignPressed()
	{
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UISign);
	}

	public void SetInfo(int gunindex, UIPage _fromPage)
	{
		fromPage = _fromPage;
		// ShowEquipGun returns early if that slot is already highlighted; the slot labels are
		// refreshed either way.
		ShowEquipGun(gunindex);
		RefreshEquipGunInfo();
		
	}
	
	//点击出击按钮
	public void OnStartPressed()
	{
		// Input stays disabled through both fades and is only re-enabled after the fade-out
		// finishes.
		Singleton<UIMgr>.Instance.SetUIEnable(false);
		FadeAnimationScript.GetInstance().FadeInBlack(0.3f, delegate() 
		{
			Singleton<UIMgr>.Instance.HideUI(page, true);
			Singleton<UIMgr>.Instance.ShowUI(UIPage.UILevel);
			
			FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate() 
			{
				Singleton<UIMgr>.Instance.SetUIEnable(true);
			});
		});
	}
	
	//选中枪类按钮
	public void OnGunSelectPressed(Button btn)
	{
		// Being non-interactable is the selected look; SetNativeSize resizes to whichever sprite
		// the button now shows.
		btn.interactable = false;
		btn.gameObject.GetComponent<Image>().SetNativeSize();
		
		if(selectedBtn != null && btn != selectedBtn)
		{
			selectedBtn.interactable = true;
			selectedBtn.gameObject.GetComponent<Image>().SetNativeSize();
		}
		selectedBtn = btn;
	}

	//点击成就按钮
	public void OnAchivementPressed()
	{
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UIAchievementPanel).SetOnCloseCallBack(RefreshAchieveRedPoint);
	}
	//点击枪类按钮
	public void OnGunSelectPressed(int index)
	{
		// Switching type always starts at the first weapon in uiSort order.
		RefreshSelectWeaponList((WeaponType)index);
		
		selectIndex = 0;
		SetGunindex(selectIndex);
		DoShowGun(selectWeapons[selectIndex]);
	}

	public void RefreshFirePower()
	{
		Weapon curWp = selectWeapons[selectIndex];

		firePower.text = curWp.FirePower.ToString();
	}

	//切换枪械
	public void OnSwitchGun(int dir)
	{
		// Wraps at both ends. With 3 weapons, index 0 and dir -1 give 2; index 2 and dir 1 give 0.
		// A dir of 0 counts as backward.
		selectIndex = dir <= 0 ? 
			(selectIndex -= 1) >= 0 ? selectIndex : selectWeapons.Count - 1 : 
			(selectIndex += 1) < selectWeapons.Count ? selectIndex : 0;
		
		SetGunindex(selectIndex);
		DoShowGun(selectWeapons[selectIndex]);
	}
	
	//点击返回
	public void OnBackPressed()
	{
		Singleton<UIMgr>.Instance.SetUIEnable(false);
		FadeAnimationScript.GetInstance().FadeInBlack(0.3f, delegate() 
		{
			Singleton<UIMgr>.Instance.HideUI(page, true);
			Singleton<UIMgr>.Instance.ShowUI(fromPage);
			FadeAnimationScript.GetInstance().FadeOutBlack(0.3f, delegate() 
			{
				Singleton<UIMgr>.Instance.SetUIEnable(true);
			});
		});
	}

	//购买枪支
	public void OnBuyGunPressed()
	{
		Weapon curWp = selectWeapons[selectIndex];

		int needDollar = curWp.WConf.price;

		// The sign of the price picks the currency: a positive price costs cash, and zero or
		// negative costs diamonds. For example, 500 calls Alert_cash(-500) and -30 calls
		// Alert_diamond(-30).
		TipType tip = curWp.WConf.price > 0 ? TipType.CASH : TipType.DIAMOND;
		bool isHaveEnoughDollar = needDollar <= 0 ? GameApp.GetInstance().GetGameState().Alert_diamond(needDollar) : GameApp.GetInstance().GetGameState().Alert_cash(-needDollar);

		if(!isHaveEnoughDollar)
		{
			if(tip == TipType.CASH)
			{
				// Shortfall shown by the purchase prompt. For example, a price of 500 with 200
				// cash gives 300; a price of -30 with 10 diamonds gives |10 - 30| = 20.
				if(needDollar > 0)
					gameState.needGot = needDollar - GameApp.GetInstance().GetGameState().Cash;
				else
					gameState.needGot = Mathf.Abs(GameApp.GetInstance().GetGameState().Cash + needDollar);
			}
			else
			{
				if(needDollar > 0)
					gameState.needGot = needDollar - GameApp.GetInstance().GetGameState().Diamond;
				else
					gameState.needGot = Mathf.Abs(GameApp.GetInstance().GetGameState().Diamond + needDollar);
			}

			Singleton<UIMgr>.Instance.ShowUI(UIPage.UINeedBuy, (int)tip);
		}
		else
		{
			// Ownership is saved before RefreshDatas so the buttons switch to the owned state.
			curWp.Exist = WeaponExistState.Owned;
			
			GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_btnBuyGun", curWp.Name);
			
			GameApp.GetInstance().Save();
			
			RefreshDatas();
			foreach (GunUpgradeItem item in upgradeItems)
			{
				item.SetCurWeapon(curWp, this);
			}

			// A purchase equips the weapon right away into the highlighted slot.
			OnEquipGunPressed();

			Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.BUY_GUN, 1);
		}
	}
	
	//点击充值按钮
	public void OnChargePressed()
	{
		Weapon wp = selectWeapons[selectIndex];
		
		//枪的充值点
		int iapPoint = 0;
		// Only these three names get a charge point; any other name keeps 0.
		switch (wp.Name)
		{
			case "DBF": iapPoint = 6; break;
			case "CAKRA": iapPoint = 7; break;
			case "GHOST": iapPoint = 8; break;
		}

		// On success this repeats the owned-and-equip path of OnBuyGunPressed; on failure it shows
		// the buy-fail tip.
		GameApp.DoCharge(iapPoint, true, iapPoint, 1, delegate(bool result) 
        {
			if(result)
			{
				//执行购买枪逻辑
				wp.Exist = WeaponExistState.Owned;
				GameApp.SendPageLog(false, page.ToString(), page.ToString() + "_btnBuyGun", wp.Name);
				GameApp.GetInstance().Save();
				RefreshDatas();
				foreach (GunUpgradeItem item in upgradeItems)
				{
					item.SetCurWeapon(wp, this);
				}
				OnEquipGunPressed();

				Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.BUY_GUN, 1);
			}
			else
			{
				//弹出购买失败提示
				Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShowTip, 0, (int)TipType.BuyFailTip);
			}
        });
	}
	
	//点击装备按钮
	public void OnEquipGunPressed()
	{
		// The new index is written into the array GetRectToWeaponMap returns, and then the game is
		// saved.
		int[] currEquipGunArr = gameState.GetRectToWeaponMap();
		
		Weapon wp = selectWeapons[selectIndex];
		
		int i = allWeapons.FindIndex(a=>a.Name == wp.Name);
		
		// If slot 0 is highlighted and slot 1 is empty, the gun fills slot 1 instead of replacing
		// slot 0. For example, map [3,-1] with weapon 5 becomes [3,5] and the highlight moves to
		// slot 1.
		if(selectEquipedWeaponIndex == 0 && currEquipGunArr[1] == -1)
		{
			currEquipGunArr[1] = i;
			
			ShowEquipGun(1);
		}
		else
		{
			currEquipGunArr[selectEquipedWeaponIndex] = i;
			
			ShowEquipGun(selectEquipedWeaponIndex);
		}
		wp.IsSelectedForBattle = true;
		GameApp.GetInstance().Save();
		RefreshEquipGunInfo();
		RefreshDatas();
	}
	
	//点击购买元宝按钮
	public void OnFreeDiamondPressed()
	{
		Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShop);
	}
	
	public void InitPageWithWeapon(Weapon wp)
	{
		WeaponType type = wp.GetWeaponType();
		
		RefreshSelectWeaponList(type);
		
		// This is -1 if the weapon is not of its own reported type.
		selectIndex = selectWeapons.FindIndex(a=>a.Name == wp.Name);

		string objName = string.Empty;
		switch (type)
		{
			case WeaponType.AssaultRifle:
				objName = "rifle"; break;
			case WeaponType.HandGun:
				objName = "pistol"; break;
			case WeaponType.ShotGun:
				objName = "shotgun"; break;
		}

		// Marks the type button whose name matches, which resets the previously selected button.
		foreach (Button btn in gunTypeBtns)
		{
			if (btn.gameObject.name == objName)
			{
				OnGunSelectPressed(btn);
			}
		}

		SetGunindex(selectIndex);
		DoShowGun(selectWeapons[selectIndex]);
	}
	
	
	//显示装备的枪
	public void ShowEquipGun(int index)
	{
		// Pressing the highlighted slot again does nothing.
		if(selectEquipedWeaponIndex == index)
			return;
		
		btnEffect[index].SetActive(true);
		// Exactly two effects are assumed: the one not chosen is turned off.
		btnEffect[(index != 0 ? 0 : 1)].SetActive(false);
		
		// Set before the empty check, so an empty slot still becomes the target of the next equip
		// while the shown list stays as it was.
		selectEquipedWeaponIndex = index;
		
		if(gameState.GetRectToWeaponMap()[index] == -1)
			return;

		Singleton<DynamicData>.Instance.playerEquiGunIndex = index;
		
		Weapon wp = allWeapons[gameState.GetRectToWeaponMap()[index]];
		
		InitPageWithWeapon(wp);
	}
	
	//设置枪支位置的小点
	private void SetGunindex(int index)
	{
		for (int i = 0; i < points.Length; i++)
		{
			points[i].gameObject.SetActive(i < selectWeapons.Count);
			points[i].sprite = i != index ? unselectPoint : selectPoint;
		}
	}

	//刷新装备的枪名和枪图片
	public void RefreshEquipGunInfo()
	{
		// Slot 0 is indexed without a check; -1 in slot 1 means that slot is empty and shows the
		// add marker.
		int[] gun = gameState.GetRectToWeaponMap();
		
		equipGunName[0].text = allWeapons[gun[0]].Name;
		gunSprite[0].sprite = allWeapons[gun[0]].GunSprite;
		
		if(gun[1] != -1)
		{
			equipGunName[1].gameObject.SetActive(true);
			gunSprite[1].gameObject.SetActive(true);
			equipGunName[1].text = allWeapons[gun[1]].Name;
			gunSprite[1].sprite = allWeapons[gun[1]].GunSprite;
			weaponAdd[1].SetActive(false);
		}
		else
		{
			equipGunName[1].gameObject.SetActive(false);
			gunSprite[1].gameObject.SetActive(false);
			weaponAdd[1].SetActive(true);
		}
	}

    //展示枪模型
	private void DoShowGun(Weapon wp)
	{
		if (gunModel != null)
		{
            // The previous model is destroyed before a new one is made, so only one preview exists
            // at a time.
            UnityEngine.GameObject.DestroyImmediate(gunModel);
			gunModel = null;
		}
		gunModel = WeaponFactory.GetInstance().CreateWeaponModel(wp.Name, Vector3.zero, Quaternion.identity);
		UIGunInfo gunInfo = gunModel.GetComponent<UIGunInfo>();
		gunModel.transform.parent = gunModelParent;
		gunModel.transform.localRotation =Quaternion.identity;
		//计算枪的位置
		if (gunInfo != null)
		{
			gunModel.transform.localPosition = gunInfo.uiLocalOffset;
			gunModel.transform.localScale = gunInfo.uiLocalScale;
			gunModel.transform.localRotation =Quaternion.Euler(gunInfo. uiLocalRotation);
		}
		else
		{
			gunModel.transform.localPosition = Vector3.zero;
			gunModel.transform.localScale = Vector3.one;
            gunModel.transform.localRotation = Quaternion.identity;
		}

		// Resetting the parent discards any drag spin from the previous gun.
		gunModelParent.rotation = Quaternion.Euler(0, -90, 0);

        RefreshDatas();
		
		foreach (GunUpgradeItem item in upgradeItems)
		{
			item.SetCurWeapon(wp, this);
		}
	}
	
	//记录当前枪类型传进来将对应类型的枪添加到枪列表中
	private void RefreshSelectWeaponList(WeaponType type)
	{
		// Filters allWeapons by type, then sorts ascending by uiSort, which sets the browse and
		// dot order.
		selectWeapons.Clear();
		
		foreach (Weapon tw in allWeapons)
		{
			if(tw.GetWeaponType() == type)
				selectWeapons.Add(tw);
		}

        selectWeapons.Sort(delegate (Weapon a1, Weapon a2)
        {
            return a1.WConf.uiSort.CompareTo(a2.WConf.uiSort);
        });
	}
	
	//刷新Label信息
	private void RefreshDatas()
	{
		Weapon wp = selectWeapons[selectIndex];

		gunName.text = wp.Name;
		
		WeaponExistState state = wp.Exist;
		
		// Three cases: owned (equip button or equipped badge), the three named charge weapons
		// (fixed display price), or others (buy button with a currency icon).
		if( state == WeaponExistState.Owned )
		{
			btnBuy.gameObject.SetActive(false);
			btnCharge.gameObject.SetActive(false);
			
			int i = allWeapons.FindIndex(a=>a.Name == wp.Name);
			int[] gun = gameState.GetRectToWeaponMap();
			// A weapon counts as equipped if its allWeapons index is in either slot.
			btnEquip.gameObject.SetActive(!(i == gun[0] || i == gun[1]));
			hasEquiped.gameObject.SetActive(i == gun[0] || i == gun[1]);
		}
		else if(wp.Name == "DBF" || wp.Name == "CAKRA" || wp.Name == "GHOST")
		{
			btnEquip.gameObject.SetActive(false);
			hasEquiped.gameObject.SetActive(false);
			btnBuy.gameObject.SetActive(false);
			btnCharge.gameObject.SetActive(true);

			float price = 0;
			switch (wp.Name)
			{
				case "DBF": price = 4.99f; break;
				case "CAKRA": price = 9.99f; break;
				case "GHOST": price = 19.99f; break;
			}
			chargePrice.text = price.ToString();
		}
		else
		{
			btnBuy.gameObject.SetActive(true);
			// Shows the absolute price, so -30 shows "30" next to the diamond icon.
			buyPrice.text = Mathf.Abs(wp.WConf.price).ToString();

			//辣椒没有金币用钻石买
			gunPriceIcon.sprite = wp.WConf.price <= 0 ? Singleton<ResourceConfigScript>.Instance.diamondIcon : Singleton<ResourceConfigScript>.Instance.coinIcon;
			gunPriceIcon.SetNativeSize();

			btnEquip.gameObject.SetActive(false);
			hasEquiped.gameObject.SetActive(false);
			btnCharge.gameObject.SetActive(false);
		}

		firePower.text = wp.FirePower.ToString();
	}

	private void RefreshAchieveRedPoint()
	{
		if (Singleton<AchievementInfoManager>.Instance != null)
		{
			if (Singleton<AchievementInfoManager>.Instance.IsAchievementComplete())
			{
				achievementRedPoint.SetActive(true);
			}
			else
			{
				achievementRedPoint.SetActive(false);
			}
		}
	}
    public void Update()
    {
        if (deltaX == 0)
        {
            return;
        }
        float lastDelta = deltaX;
        // Each frame deltaX moves toward 0 by a fraction of deltaTime*5, and the model turns by
        // the amount removed. For example, 10 at deltaTime 0.02 becomes 9, which turns the model
        // by -1 degree.
        deltaX = Mathf.Lerp(deltaX, 0, Time.deltaTime * 5f);
        float rotateDelta = lastDelta - deltaX;
        gunModelParent.Rotate(Vector3.up, -rotateDelta);
        // Once a step is under 0.01 degrees the rest is dropped so the early return stops further
        // work.
        if (Mathf.Abs(rotateDelta) < 0.01)
        {
            deltaX = 0;
        }
    }

	public void OnPointerDown(PointerEventData eventData)
	{
		Vector2 position = eventData.position;
		// Converts screen pixels to viewport coordinates for UICamera; any collider hit counts as
		// touching the model.
		Ray ray = UICamera.ViewportPointToRay(new Vector2(position.x / Screen.width, position.y / Screen.height));
		RaycastHit hitInfo;
		isTouchGunModel = Physics.Raycast(ray, out hitInfo, float.PositiveInfinity);

        // A new touch stops any remaining spin.
        deltaX = 0;
	}
	public void OnDrag(PointerEventData eventData)
	{
		if (!isTouchGunModel)
		{
			return;
		}
        // Each dragged pixel adds 0.5 degrees of pending rotation.
        deltaX += eventData.delta.x * 0.5f;

	}

	public void OnPointerUp(PointerEventData eventData)
	{
        isTouchGunModel = false;
    }

	public void OnPointerExit(PointerEventData eventData)
	{
        isTouchGunModel = false;
    }

    public override void OnKeyBackPressed()
    {
        OnBackPressed();
    }
}
