using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class Weapon
    {
        public string Name { get { return default; } }
        public Sprite GunSprite { get { return default; } }
        public WeaponExistState Exist { get; set; }
        public WeaponConfig WConf { get { return default; } }
        public int FirePower { get { return default; } }
        public bool IsSelectedForBattle { get; set; }
        public bool IsReload { get; set; }
        public int BulletCount { get; set; }
        public int Charger { get { return default; } }
        public float Damage { get { return default; } }
        public float AttackFrequency { get { return default; } }
        public float Accuracy { get { return default; } }
        public float Reload { get { return default; } }
        public int DamageLevel { get { return default; } }
        public int FrequencyLevel { get { return default; } }
        public int AccuracyLevel { get { return default; } }
        public int ReloadLevel { get { return default; } }
        public int ChargerLevel { get { return default; } }
        public WeaponType GetWeaponType() { return default; }
        public int GetDamageUpgradePrice() { return default; }
        public int GetFrequencyUpgradePrice() { return default; }
        public int GetAccuracyUpgradePrice() { return default; }
        public int GetReloadUpgradePrice() { return default; }
        public int GetChargerUpgradePrice() { return default; }
        public bool IsMaxLevelDamage() { return default; }
        public bool IsMaxLevelCD() { return default; }
        public bool IsMaxLevelAccuracy() { return default; }
        public bool IsMaxLevelReload() { return default; }
        public bool isMaxLevelCharger() { return default; }
        public float GetNextLevelDamage() { return default; }
        public float GetNextLevelFrequency() { return default; }
        public float GetNextLevelAccuracy() { return default; }
        public float GetNextLevelReload() { return default; }
        public float GetNextLevelCharger() { return default; }
        public float GetMaxDamage() { return default; }
        public float GetMaxFrenquency() { return default; }
        public float GetMaxAccuracy() { return default; }
        public float GetMaxReload() { return default; }
        public float GetMaxCharger() { return default; }
    }
}
