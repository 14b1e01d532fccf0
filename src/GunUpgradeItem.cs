/*
 * Drives one row of a weapon upgrade panel, bound to the single attribute chosen by bindType.
 * SetCurWeapon attaches a weapon and the owning UISelectGun. RefreshDatas then copies that
 * attribute's level, price, current, next and maximum values into the cached fields and sliders.
 * OnUpgradePressed either runs the buy flow for an unowned weapon or asks GameState to apply one
 * upgrade step. On success it fires upgradeCallBack, refreshes, counts a daily task, logs and
 * saves. The red point follows cash changes only while the component is enabled, and its handler
 * reads wp, so SetCurWeapon needs to have run first.
 */
using UnityEngine;
using Zombie3D;
using UnityEngine.UI;

public class GunUpgradeItem : MonoBehaviour
{
    /// <summary>
    /// Selects which weapon attribute RefreshDatas reads and which argument slot of UpgradeWeapon
    /// this row fills.
    /// </summary>
    public GunAttributeType bindType;
    public GameObject btnUpgrade;
    public GameObject redPoint;
    public Text upgradePrice;
    public Slider curSlider;
    public Slider nextSlider;
    public Text disPlayValue;
    public Button btn;
    
    protected Weapon wp;
    /// <summary>
    /// Upgrade price cached by RefreshDatas. OnCashChanged and the failure branch of
    /// OnUpgradePressed read it, so it only matches the weapon after a refresh.
    /// </summary>
    protected int price;
    protected bool isMax = false;
    protected int curlevel;

    /// <summary>
    /// Raw attribute values cached by RefreshDatas; nextValue is 0 once the attribute is at max
    /// level.
    /// </summary>
    protected float curValue;
    protected float nextValue;
    protected float maxValue;
    /// <summary>
    /// Invoked after a successful upgrade, before this row refreshes its own data.
    /// </summary>
    public NoneParamDelegate upgradeCallBack;
    /// <summary>
    /// Sets wp and mainPage, which the other methods read. The button is interactable only for an
    /// owned weapon, and the red point is recomputed with the freshly read price.
    /// </summary>
    public void SetCurWeapon(Weapon weapon, UISelectGun mainpage)
    {
        mainPage = mainpage;
        wp = weapon;
        btn.interactable = (wp.Exist == WeaponExistState.Owned);
        RefreshDatas();
        OnCashChanged();
    }

    protected UISelectGun mainPage;

    /// <summary>
    /// Registers in OnEnable and unregisters in OnDisable, so only an enabled row gets cash updates.
    /// </summary>
    void OnEnable()
    {
        GameApp.GetInstance().GetGameState().RegisterCashNum(OnCashChanged);
    }

    public void OnDisable()
    {
        GameApp.GetInstance().GetGameState().RemoveCashNum(OnCashChanged);
    }

    public void OnUpgradePressed()
    {
        // An unowned weapon is bought instead of upgraded. The confirm callback runs later, when
        // the player confirms the tip page.
        if(wp.Exist != WeaponExistState.Owned)
        {
              // BUYGUN opens the buy-confirm variant of the UINeedBuy page.
              UINeedBuy ui=Singleton<UIMgr>.Instance.ShowUI(UIPage.UINeedBuy, new int[] { (int)TipType.BUYGUN }) as UINeedBuy;
              ui.SetConfirmCallBack(() =>
              {
                  // The sign of the config price picks the currency: positive is paid in cash,
                  // negative in diamonds. Both calls receive a negative amount (-price for cash,
                  // the already negative price for diamonds), and their result is treated as
                  // success.
                  int price = wp.WConf.price;
                  if ((price > 0 && GameApp.GetInstance().GetGameState().Alert_cash(-price))
                      || (price < 0 && GameApp.GetInstance().GetGameState().Alert_diamond(price)))
                  {
                      wp.Exist = WeaponExistState.Owned;
                      mainPage.RefreshEquipGunInfo();
                  }
                  else
                  {
                      if (price > 0)
                      {
                          // needGot is the shortfall: a price of 500 with 320 cash gives 180.
                          GameApp.GetInstance().GetGameState().needGot = price - GameApp.GetInstance().GetGameState().Cash;
                      }
                      else
                      {
                          // A diamond price of -50 with 20 diamonds gives Diamond + price = -30,
                          // so needGot is 30.
                          GameApp.GetInstance().GetGameState().needGot = Mathf.Abs(GameApp.GetInstance().GetGameState().Diamond + price);
                      }
                      // Reopens the page as the cash or diamond shortfall variant.
                      Singleton<UIMgr>.Instance.ShowUI(UIPage.UINeedBuy, new int[] { (int)(price > 0 ? TipType.CASH : TipType.DIAMOND) });
                  }
              });

           return;
        }
       
        bool result = false;
        GameState gs = GameApp.GetInstance().GetGameState();

        // Each case passes the increment baseData * upFactor in its own attribute's slot and zero
        // in the others. Charger passes upFactor alone, cast to int. The last argument is the
        // price for the current level.
        switch (bindType)
        {
            case GunAttributeType.Accuracy:
                result = gs.UpgradeWeapon(wp, 0, 0, wp.WConf.accuracyConf.baseData * wp.WConf.accuracyConf.upFactor, 0, 0, wp.GetAccuracyUpgradePrice());   
                break;
            case GunAttributeType.Damage:
                result =  gs.UpgradeWeapon(wp, wp.WConf.damageConf.baseData * wp.WConf.damageConf.upFactor, 0, 0, 0, 0, wp.GetDamageUpgradePrice());
                break;
            case GunAttributeType.Frequency:
                result =  gs.UpgradeWeapon(wp, 0, wp.WConf.attackRateConf.baseData * wp.WConf.attackRateConf.upFactor, 0, 0, 0, wp.GetFrequencyUpgradePrice());
                break;
            case GunAttributeType.Reload:
                result =  gs.UpgradeWeapon(wp, 0, 0, 0, wp.WConf.reloadConf.baseData * wp.WConf.reloadConf.upFactor, 0, wp.GetReloadUpgradePrice());
                break;
            case GunAttributeType.Charger:
                result = gs.UpgradeWeapon(wp, 0, 0, 0, 0, (int)wp.WConf.chargerConf.upFactor, wp.GetChargerUpgradePrice());
                break;
        }

        // On failure the cached price gives the shortfall with the same cash or diamond formulas
        // as the buy path. The cash tip page is then shown and nothing else runs.
        if(!result)
        {
            if(price > 0)
            {
                GameApp.GetInstance().GetGameState().needGot =  price - GameApp.GetInstance().GetGameState().Cash;
            }
            else
            {
                GameApp.GetInstance().GetGameState().needGot = Mathf.Abs(GameApp.GetInstance().GetGameState().Diamond + price);
            }
            Singleton<UIMgr>.Instance.ShowUI(UIPage.UINeedBuy, new int[] { (int)TipType.CASH });
            
            return;
        }

        if (upgradeCallBack != null)
        {
            upgradeCallBack();
        }

        // Recomputes level, price and sliders for the new level before the task count, log and
        // save.
        RefreshDatas();

        Singleton<DailyTaskMgr>.Instance.AddDailyTaskNum(DailyTask.UPGRADE_GUN, 1, true);
        GameApp.SendPageLog(false, UIPage.UISelectGun.ToString(), UIPage.UISelectGun.ToString() + "_" + bindType.ToString(), wp.Name);
        GameApp.GetInstance().Save();
    }

    /// <summary>
    /// The red point shows when cash strictly exceeds the cached price and the weapon is owned.
    /// </summary>
    void OnCashChanged()
    {
        redPoint.SetActive(GameApp.GetInstance().GetGameState().Cash > price && wp.Exist == WeaponExistState.Owned);
    }

    /// <summary>
    /// Copies the bound attribute from wp into the cached fields and maps it onto the sliders as
    /// progress from the config baseData toward the maximum.
    /// </summary>
    private void RefreshDatas()
    {
        switch(bindType)
        {
            case GunAttributeType.Accuracy:
                curlevel = wp.AccuracyLevel;
                price = wp.GetAccuracyUpgradePrice();
                isMax = wp.IsMaxLevelAccuracy();
                curValue = wp.Accuracy;
                nextValue = !isMax ? wp.GetNextLevelAccuracy() : 0;
                maxValue = wp.GetMaxAccuracy();
                // Example: base 10, current 25 and max 40 give (25 - 10) / (40 - 10) = 0.5.
                curSlider.value = (curValue - wp.WConf.accuracyConf.baseData) / (maxValue - wp.WConf.accuracyConf.baseData);
                nextSlider.value = (nextValue - wp.WConf.accuracyConf.baseData) / (maxValue - wp.WConf.accuracyConf.baseData);
                break;
            case GunAttributeType.Damage:
                curlevel = wp.DamageLevel;
                isMax = wp.IsMaxLevelDamage();
                price = wp.GetDamageUpgradePrice();
                curValue = wp.Damage;
                nextValue = !isMax ? wp.GetNextLevelDamage() : 0;
                maxValue = wp.GetMaxDamage();
                curSlider.value = (curValue - wp.WConf.damageConf.baseData) / (maxValue - wp.WConf.damageConf.baseData);
                nextSlider.value = (nextValue - wp.WConf.damageConf.baseData) / (maxValue - wp.WConf.damageConf.baseData);
                break;
            case GunAttributeType.Frequency:
                curlevel = wp.FrequencyLevel;
                isMax = wp.IsMaxLevelCD();
                price = wp.GetFrequencyUpgradePrice();
                curValue = wp.AttackFrequency;
                nextValue = !isMax ? wp.GetNextLevelFrequency() : 0;
                maxValue = wp.GetMaxFrenquency();
                // Frequency and Reload improve as the value falls from baseData toward the
                // maximum, so the ratio is inverted: base 1.0, current 0.8 and max 0.6 give 0.2 /
                // 0.4 = 0.5.
                curSlider.value = (wp.WConf.attackRateConf.baseData - curValue) / (wp.WConf.attackRateConf.baseData - maxValue);
                nextSlider.value = (wp.WConf.attackRateConf.baseData - nextValue) / (wp.WConf.attackRateConf.baseData - maxValue);
                break;
            case GunAttributeType.Reload:
                curlevel = wp.ReloadLevel;
                isMax = wp.IsMaxLevelReload();
                price = wp.GetReloadUpgradePrice();
                curValue = wp.Reload;
                nextValue = !isMax ? wp.GetNextLevelReload() : 0;
                maxValue = wp.GetMaxReload();
                curSlider.value = (wp.WConf.reloadConf.baseData - curValue) / (wp.WConf.reloadConf.baseData - maxValue);
                nextSlider.value = (wp.WConf.reloadConf.baseData - nextValue) / (wp.WConf.reloadConf.baseData - maxValue);
                break;
            case GunAttributeType.Charger:
                curlevel = wp.ChargerLevel;
                isMax = wp.isMaxLevelCharger();
                price = wp.GetChargerUpgradePrice();
                curValue = wp.Charger;
                nextValue = !isMax ? wp.GetNextLevelCharger() : 0;
                maxValue = wp.GetMaxCharger();
                curSlider.value = (curValue - wp.WConf.chargerConf.baseData) / (maxValue - wp.WConf.chargerConf.baseData);
                nextSlider.value = (nextValue - wp.WConf.chargerConf.baseData) / (maxValue - wp.WConf.chargerConf.baseData);
                break;
        }
        // At max level the upgrade button is hidden and the next slider is cleared, since
        // nextValue was set to 0.
        btnUpgrade.SetActive(!isMax);
        upgradePrice.text = price.ToString();
        if (isMax)
        {
            nextSlider.value = 0;
        }
        // Shows the current value over the maximum, for example 25/40.
        disPlayValue.text = curValue.ToString() + "/" + maxValue.ToString();
    }
}
