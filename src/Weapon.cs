/*
 * The owned state and the five upgrade levels are serialized with the save, while conf, the sprite
 * and the derived values are not, so Init must rebuild them after loading. Init reads each value
 * from its attribute config at the current level. Upgrade raises levels and then reruns Init, and
 * the price, max and next-level helpers query the same configs. Everything beyond the plain field
 * getters needs Init to have run, as conf is null until then.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// A gun of the player: ownership and the five upgrade levels are saved, the values follow
    /// from the levels and the gun's WeaponConfig.
    /// </summary>
    [Serializable]
    public class Weapon
    {
        [SerializeField]
        private string name;
        [SerializeField]
        private WeaponExistState exist;
        [SerializeField]
        private int damageLevel;
        [SerializeField]
        private int frequencyLevel;
        [SerializeField]
        private int accuracyLevel;
        [SerializeField]
        private int reloadLevel;
        [SerializeField]
        private int chargerLevel;

        private WeaponConfig conf;
        private Sprite gunSprite;
        private float damage;
        private float attackFrequency;
        private float accuracy;
        private float reload;
        private int charger;

        public string Name { get { return name; } }
        public WeaponExistState Exist { get { return exist; } set { exist = value; } }
        public WeaponConfig WConf { get { return conf; } }
        public bool IsSelectedForBattle { get; set; }
        public bool IsReload { get; set; }
        /// <summary>
        /// Battle state, not saved; Init refills BulletCount to a full charger.
        /// </summary>
        public int BulletCount { get; set; }
        public int Charger { get { return charger; } }
        public float Damage { get { return damage; } }
        public float AttackFrequency { get { return attackFrequency; } }
        public float Accuracy { get { return accuracy; } }
        public float Reload { get { return reload; } }
        public int DamageLevel { get { return damageLevel; } }
        public int FrequencyLevel { get { return frequencyLevel; } }
        public int AccuracyLevel { get { return accuracyLevel; } }
        public int ReloadLevel { get { return reloadLevel; } }
        public int ChargerLevel { get { return chargerLevel; } }

        public Sprite GunSprite
        {
            get
            {
                // Built on first read as a blank 1x1 texture sprite named after the gun, then
                // cached.
                if (gunSprite == null)
                {
                    gunSprite = Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
                    gunSprite.name = name;
                }
                return gunSprite;
            }
        }

        /// <summary>
        /// Sustained damage per second: the hits of a full charger (damage times accuracy in
        /// percent) over the time to fire it and reload.
        /// </summary>
        public int FirePower
        {
            // attackFrequency acts as seconds per shot here. With damage 50, accuracy 80, charger
            // 30, attackFrequency 0.1 and reload 2, the charger hits for 50 × 0.8 × 30 = 1200 over
            // 30 × 0.1 + 2 = 5 s, giving 240; the cast truncates.
            get { return (int)(damage * accuracy / 100f * charger / (charger * attackFrequency + reload)); }
        }

        /// <summary>
        /// Binds the gun to its config and sets the values of its levels.
        /// </summary>
        public void Init(WeaponConfig config)
        {
            conf = config;
            // The saved name is overwritten by the config's.
            name = config.name;
            damage = conf.damageConf.GetValue(damageLevel);
            attackFrequency = conf.attackRateConf.GetValue(frequencyLevel);
            accuracy = conf.accuracyConf.GetValue(accuracyLevel);
            reload = conf.reloadConf.GetValue(reloadLevel);
            charger = GetChargerAt(chargerLevel);
            // Every Init refills the magazine, including the one that Upgrade runs.
            BulletCount = charger;
        }

        /// <summary>
        /// Raises the level of each attribute that got an increment (one level's step), then
        /// takes the values of the new levels.
        /// </summary>
        public void Upgrade(float damageAdd, float attackRateAdd, float accuracyAdd, float reloadAdd, int chargerAdd)
        {
            // Only whether an increment is zero counts, never its size: Upgrade(5, 0, 0.5f, 0, 0)
            // raises damage and accuracy one level each. Nothing here stops a level from passing
            // MaxLevel; the IsMaxLevel helpers report that.
            damageLevel += damageAdd != 0 ? 1 : 0;
            frequencyLevel += attackRateAdd != 0 ? 1 : 0;
            accuracyLevel += accuracyAdd != 0 ? 1 : 0;
            reloadLevel += reloadAdd != 0 ? 1 : 0;
            chargerLevel += chargerAdd != 0 ? 1 : 0;
            Init(conf);
        }

        public WeaponType GetWeaponType()
        {
            return conf.type;
        }

        /// <summary>
        /// Prices are asked at the current level, that is, for the step from it to the next.
        /// </summary>
        public int GetDamageUpgradePrice() { return conf.damageConf.GetPrice(damageLevel); }
        public int GetFrequencyUpgradePrice() { return conf.attackRateConf.GetPrice(frequencyLevel); }
        public int GetAccuracyUpgradePrice() { return conf.accuracyConf.GetPrice(accuracyLevel); }
        public int GetReloadUpgradePrice() { return conf.reloadConf.GetPrice(reloadLevel); }
        public int GetChargerUpgradePrice() { return conf.chargerConf.GetPrice(chargerLevel); }

        public bool IsMaxLevelDamage() { return damageLevel >= conf.damageConf.MaxLevel; }
        public bool IsMaxLevelCD() { return frequencyLevel >= conf.attackRateConf.MaxLevel; }
        public bool IsMaxLevelAccuracy() { return accuracyLevel >= conf.accuracyConf.MaxLevel; }
        public bool IsMaxLevelReload() { return reloadLevel >= conf.reloadConf.MaxLevel; }
        public bool isMaxLevelCharger() { return chargerLevel >= conf.chargerConf.MaxLevel; }

        /// <summary>
        /// Next-level values read level + 1 with no cap, so at max they ask the config beyond
        /// MaxLevel.
        /// </summary>
        public float GetNextLevelDamage() { return conf.damageConf.GetValue(damageLevel + 1); }
        public float GetNextLevelFrequency() { return conf.attackRateConf.GetValue(frequencyLevel + 1); }
        public float GetNextLevelAccuracy() { return conf.accuracyConf.GetValue(accuracyLevel + 1); }
        public float GetNextLevelReload() { return conf.reloadConf.GetValue(reloadLevel + 1); }
        public float GetNextLevelCharger() { return GetChargerAt(chargerLevel + 1); }

        public float GetMaxDamage() { return conf.damageConf.GetValue(conf.damageConf.MaxLevel); }
        public float GetMaxFrenquency() { return conf.attackRateConf.GetValue(conf.attackRateConf.MaxLevel); }
        public float GetMaxAccuracy() { return conf.accuracyConf.GetValue(conf.accuracyConf.MaxLevel); }
        public float GetMaxReload() { return conf.reloadConf.GetValue(conf.reloadConf.MaxLevel); }
        public float GetMaxCharger() { return GetChargerAt(conf.chargerConf.MaxLevel); }

        /// <summary>
        /// The charger adds (int)upFactor rounds a level instead of a share of its base.
        /// </summary>
        private int GetChargerAt(int level)
        {
            // Example: baseData 30 and upFactor 5 give 30, 35 and 40 at levels 0, 1 and 2. Both
            // are truncated to int first, so upFactor 2.5 adds 2 a level.
            return (int)conf.chargerConf.baseData + level * (int)conf.chargerConf.upFactor;
        }
    }
}
