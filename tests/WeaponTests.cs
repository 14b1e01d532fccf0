/*
 * Drives the weapon system through a booted game host: some tests call the shared game state
 * directly, and others press buttons on the gun selection page and check its labels. Each UI test
 * first boots and leaves the cover page through OpenGunPage, and every test reaches state through
 * the State accessor. ShowGun picks a type tab and then pages through its guns, so tests can reach
 * any gun by name. The tests check that upgrade values and prices follow the configuration, that
 * fire power follows its formula, and how buying, charging, equipping and page navigation behave.
 */
using System;
using UnityEngine;
using Xunit;
using Zombie3D;

public class WeaponTests
{
    private static GameState State { get { return GameApp.GetInstance().GetGameState(); } }

    private static UISelectGun OpenGunPage()
    {
        // Boot must come first, and the three seconds let the cover's transition to the gun page
        // finish before that page is looked up.
        GameHost.Boot();
        GameHost.Press(GameHost.Page<UICover>(UIPage.UICover), "Start");
        GameHost.Seconds(3);
        return GameHost.Page<UISelectGun>(UIPage.UISelectGun);
    }

    private static void ShowGun(UISelectGun ui, int type, string name)
    {
        // The index picks a tab: 0 is rifle, 1 pistol and 2 shotgun; any other value throws.
        GameHost.Press(ui, "Types/" + new[] { "rifle", "pistol", "shotgun" }[type]);
        // This loops forever if no gun in the chosen type has this name.
        while (ui.gunName.text != name)
        {
            GameHost.Press(ui, "Next");
        }
    }

    private static void CloseNeedBuy()
    {
        GameHost.Press(GameHost.Page<UINeedBuy>(UIPage.UINeedBuy), "Close");
    }

    [Fact]
    public void ValuesAndPricesFollowTheLevelsUpToMax()
    {
        GameHost.Boot();
        foreach (Weapon w in State.GetWeapons())
        {
            WeaponConfig c = w.WConf;
            for (int n = 0; !w.IsMaxLevelDamage(); n++)
            {
                // Damage grows linearly, adding baseData times upFactor per level, and is compared
                // to three decimal places.
                Assert.Equal(c.damageConf.baseData + n * c.damageConf.baseData * c.damageConf.upFactor, w.Damage, 3);
                Assert.Equal(c.damageConf.prices[n], w.GetDamageUpgradePrice());
                // Exactly the price is granted before each upgrade, so cash ends where it started;
                // the final check that cash is 3000 relies on this.
                State.Alert_cash(w.GetDamageUpgradePrice());
                Assert.True(State.UpgradeWeapon(w, c.damageConf.baseData * c.damageConf.upFactor, 0, 0, 0, 0, w.GetDamageUpgradePrice()));
                Assert.Equal(n + 1, w.DamageLevel);
            }
            Assert.Equal(c.damageConf.prices.Length, w.DamageLevel);
            Assert.Equal(w.GetMaxDamage(), w.Damage);
            while (!w.isMaxLevelCharger())
            {
                State.Alert_cash(w.GetChargerUpgradePrice());
                // Here the charger increment is the fifth argument and the price the last; the
                // damage increment sits first.
                State.UpgradeWeapon(w, 0, 0, 0, 0, (int)c.chargerConf.upFactor, w.GetChargerUpgradePrice());
            }
            // Each charger level adds upFactor cast to int, so the full charger is the base plus
            // the number of price steps times that step.
            Assert.Equal((int)c.chargerConf.baseData + c.chargerConf.prices.Length * (int)c.chargerConf.upFactor, w.Charger);
            Assert.Equal(w.GetMaxCharger(), w.Charger);
        }
        Assert.Equal(3000, State.Cash);
    }

    [Fact]
    public void FirePowerIsTheSustainedDamagePerSecond()
    {
        GameHost.Boot();
        Weapon w = State.GetWeaponByName("AK47");
        // Fire power is damage, scaled by accuracy as a percentage, times the magazine size
        // divided by the time to empty and reload it, then truncated to int.
        Assert.Equal((int)(w.Damage * w.Accuracy / 100f * w.Charger / (w.Charger * w.AttackFrequency + w.Reload)), w.FirePower);
        int before = w.FirePower;
        State.Alert_cash(w.GetReloadUpgradePrice());
        // The fourth argument lowers the reload time, which shrinks the divisor and so must raise
        // fire power.
        State.UpgradeWeapon(w, 0, 0, 0, w.WConf.reloadConf.baseData * w.WConf.reloadConf.upFactor, 0, w.GetReloadUpgradePrice());
        Assert.True(w.FirePower > before);
        int[] slots = State.GetRectToWeaponMap();
        // The gun in equip slot 0 at the start must meet level 1's needFight.
        Assert.True(State.GetWeapons()[slots[0]].FirePower >= State.GetLevelData(1).needFight);
    }

    [Fact]
    public void BrowseGunTypesAndSwitchGuns()
    {
        UISelectGun ui = OpenGunPage();
        Assert.Equal("M4", ui.gunName.text);
        Assert.Equal(5, Array.FindAll(ui.points, p => p.gameObject.activeSelf).Length);
        GameHost.Press(ui, "Types/pistol");
        Assert.Equal("P92", ui.gunName.text);
        Assert.False(ui.gunTypeBtns[1].interactable);
        Assert.True(ui.hasEquiped.gameObject.activeSelf);
        GameHost.Press(ui, "Next");
        Assert.Equal("DEAGLE", ui.gunName.text);
        Assert.True(ui.btnBuy.gameObject.activeSelf);
        Assert.Equal("120", ui.buyPrice.text);
        GameHost.Press(ui, "Prev");
        GameHost.Press(ui, "Prev");
        Assert.Equal("CAKRA", ui.gunName.text);
        Assert.True(ui.btnCharge.gameObject.activeSelf);
        GameHost.Press(ui, "Types/shotgun");
        Assert.Equal("M1014", ui.gunName.text);
        Assert.Equal(new[] { true, false }, new[] { ui.gunTypeBtns[1].interactable, ui.gunTypeBtns[2].interactable });
        Assert.Equal(State.GetWeaponByName("M1014").FirePower.ToString(), ui.firePower.text);
    }

    [Fact]
    public void BuyGunsWithCashAndDiamondsAndEquipThem()
    {
        UISelectGun ui = OpenGunPage();
        ShowGun(ui, 0, "AK47");
        GameHost.Press(ui, "Buy");
        // A failed buy records the shortfall, the price minus the cash held, in needGot, and it
        // leaves the gun not owned.
        Assert.Equal(9000 - 3000, State.needGot);
        Assert.Equal(WeaponExistState.NotOwned, State.GetWeaponByName("AK47").Exist);
        CloseNeedBuy();
        GameHost.Press(ui, "Shop");
        GameHost.Press(GameHost.Page<UIShangCheng>(UIPage.UIShop), "Buy4");
        // The money panel on the gun page shows the new coin count at once.
        Assert.Equal("123000", ui.GetComponentInChildren<UIMoneyPanel>().CoinNum.text);
        GameHost.Press(ui, "Buy");
        Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName("AK47").Exist);
        // The price is taken from cash, and the bought gun is put into equip slot 0.
        Assert.Equal(123000 - 9000, State.Cash);
        Assert.Equal("AK47", ui.equipGunName[0].text);
        Assert.Equal(State.GetWeapons().IndexOf(State.GetWeaponByName("AK47")), State.GetRectToWeaponMap()[0]);

        ShowGun(ui, 1, "DEAGLE");
        GameHost.Press(ui, "Buy");
        // DEAGLE costs 120 diamonds, so the shortfall from 50 is 70; after 100 more are added, 150
        // minus 120 leaves 30.
        Assert.Equal(120 - 50, State.needGot);
        CloseNeedBuy();
        State.Alert_diamond(100);
        GameHost.Press(ui, "Buy");
        Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName("DEAGLE").Exist);
        Assert.Equal(30, State.Diamond);

        // Slot1 selects the second equip slot, so the next Equip writes index 1 of the slot map.
        GameHost.Press(ui, "Slot1");
        ShowGun(ui, 0, "M4");
        Assert.True(ui.btnEquip.gameObject.activeSelf);
        GameHost.Press(ui, "Equip");
        Assert.Equal("M4", ui.equipGunName[1].text);
        Assert.Equal(State.GetWeapons().IndexOf(State.GetWeaponByName("M4")), State.GetRectToWeaponMap()[1]);
    }

    [Fact]
    public void ChargeGunsAreSoldOnlyWhenPaid()
    {
        UISelectGun ui = OpenGunPage();
        ShowGun(ui, 0, "DBF");
        GameHost.Press(ui, "Charge");
        Assert.Equal(WeaponExistState.NotOwned, State.GetWeaponByName("DBF").Exist);
        // A charge that fails shows the buy-fail tip and does not grant the gun.
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<UIShowTip>(), t => t.buyFail.gameObject.activeSelf);
        try
        {
            GMGSDK.GMGSDK.SetChargeResultForTest(true);
            GameHost.Press(ui, "Charge");
        }
        finally
        {
            // The finally block resets the forced charge result, so later tests still see failing
            // charges.
            GMGSDK.GMGSDK.SetChargeResultForTest(false);
        }
        Assert.Equal(WeaponExistState.Owned, State.GetWeaponByName("DBF").Exist);
        Assert.Equal("DBF", ui.equipGunName[0].text);
    }

    [Fact]
    public void UpgradeEachAttributeUntilMax()
    {
        UISelectGun ui = OpenGunPage();
        Weapon m4 = State.GetWeaponByName("M4");
        foreach (GunUpgradeItem row in ui.upgradeItems)
        {
            // Cash goes to zero, so the first press fails, and needGot then equals the full
            // displayed price.
            State.Alert_cash(-State.Cash);
            row.btn.onClick.Invoke();
            CloseNeedBuy();
            Assert.Equal(int.Parse(row.upgradePrice.text), State.needGot);
            Assert.Equal(0f, row.curSlider.value);
            Assert.False(row.redPoint.activeSelf);
            State.Alert_cash(100000);
            // The red point lights only once cash covers the next upgrade.
            Assert.True(row.redPoint.activeSelf);
            int paid = 0;
            // The upgrade button hides at max level, which ends the loop; every displayed price is
            // summed to check the total cost.
            while (row.btnUpgrade.activeSelf)
            {
                paid += int.Parse(row.upgradePrice.text);
                row.btn.onClick.Invoke();
            }
            Assert.Equal(100000 - paid, State.Cash);
            Assert.Equal(1f, row.curSlider.value, 3);
        }
        // Every row of upgradeItems drives one M4 attribute, and each one stops at level 5.
        Assert.Equal(new[] { 5, 5, 5, 5, 5 }, new[] { m4.DamageLevel, m4.FrequencyLevel, m4.AccuracyLevel, m4.ReloadLevel, m4.ChargerLevel });
        Assert.Equal(m4.FirePower.ToString(), ui.firePower.text);
    }

    [Fact]
    public void StartToTheLevelPageAndBack()
    {
        GameHost.Press(OpenGunPage(), "Start");
        // Each wait lets a page transition finish before the next page is looked up.
        GameHost.Seconds(1);
        GameHost.Press(GameHost.Page<UILevel>(UIPage.UILevel), "Upgrade1");
        GameHost.Seconds(1);
        UISelectGun ui = GameHost.Page<UISelectGun>(UIPage.UISelectGun);
        Assert.Equal("P92", ui.gunName.text);
        GameHost.Press(ui, "Back");
        GameHost.Seconds(1);
        GameHost.Press(GameHost.Page<UILevel>(UIPage.UILevel), "Back");
        GameHost.Seconds(1);
        GameHost.Press(GameHost.Page<UISelectGun>(UIPage.UISelectGun), "Back");
        GameHost.Seconds(1);
        Assert.NotNull(GameHost.Page<UICover>(UIPage.UICover));
        // Backing out of the level page removes it, so looking it up returns null.
        Assert.Null(GameHost.Page<UILevel>(UIPage.UILevel));
    }
}
