using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    /// <summary>
    /// The player: its HP and the two equipped gun slots (GameState's weapon map into its weapon
    /// list). While the shooting touch is held it fires the current gun at the nearest live enemy.
    /// The move stick walks it over the ground and the shooting finger's drag turns it.
    /// </summary>
    public class Player : MonoBehaviour
    {
        public float maxHp = 100f;
        public float moveSpeed = 5f;
        public LevelCtrl levelCtrl;
        public NoneParamDelegate OnShootCallBack;
        public NoneParamDelegate OnHitCallBack;
        public BoolParamDelagate SetIsInChargeCallBack;
        public System.Action<float> SetChargeSliderPercentCallBack;
        public NoneParamDelegate RefreshWeaponBullet;

        protected InputController inputController = new InputController();
        protected float hp;
        protected List<Weapon> weapons;
        protected int[] equipWeaponsID;
        protected Weapon curWeapon;
        protected float lastShootTime;

        /// <summary>
        /// Degrees turned per pixel of drag at a cameraSwingSpeed of 1.
        /// </summary>
        protected const float SwingDegreesPerPixel = 0.05f;

        public InputController InputController
        {
            get { return inputController; }
        }

        /// <summary>
        /// Set by the endless mode; the player only keeps it.
        /// </summary>
        public BuffType Buff { get; protected set; }

        public void Awake()
        {
            weapons = GameApp.GetInstance().GetGameState().GetWeapons();
            equipWeaponsID = GameApp.GetInstance().GetGameState().GetRectToWeaponMap();
            // Every level starts with full magazines; -1 marks an empty slot.
            foreach (int id in equipWeaponsID)
            {
                if (id != -1)
                {
                    weapons[id].BulletCount = weapons[id].Charger;
                    weapons[id].IsReload = false;
                }
            }
            hp = maxHp;
            inputController.EnableShootingInput = true;
            inputController.EnableMoveInput = true;
            ChangeWeapon(Singleton<DynamicData>.Instance.playerEquiGunIndex);
        }

        public void Update()
        {
            inputController.ProcessInput();
            // The stick's direction is taken relative to the way the player faces. Scaled time, so a
            // pause holds it.
            if (inputController.EnableMoveInput && inputController.moveThumbPos != Vector2.zero)
            {
                Vector3 direction = new Vector3(inputController.moveThumbPos.x, 0f, inputController.moveThumbPos.y).normalized;
                transform.position += transform.rotation * direction * moveSpeed * Time.deltaTime;
            }
            if (inputController.EnableShootingInput)
            {
                float swingSpeed = GameApp.GetInstance().GetGameScene().GetCamera().cameraSwingSpeed;
                transform.Rotate(Vector3.up, inputController.swingX * swingSpeed * SwingDegreesPerPixel);
            }
            // AttackFrequency is the time between shots.
            if (inputController.EnableShootingInput && inputController.IsShooting && !curWeapon.IsReload && curWeapon.BulletCount > 0
                && Time.time - lastShootTime >= curWeapon.AttackFrequency)
            {
                Shoot();
            }
        }

        /// <summary>
        /// One bullet at the nearest live enemy. A hit is a headshot with a chance of Accuracy
        /// percent, and a headshot does double damage.
        /// </summary>
        private void Shoot()
        {
            curWeapon.BulletCount--;
            lastShootTime = Time.time;
            Enemy target = GameApp.GetInstance().GetGameScene().GetNearestEnemy(transform.position);
            if (target != null)
            {
                bool isHeadShot = Random.Range(0f, 100f) < curWeapon.Accuracy;
                target.OnHit((isHeadShot ? curWeapon.Damage * 2 : curWeapon.Damage) * BuffRate(BuffType.POWER), isHeadShot);
            }
            if (OnShootCallBack != null)
                OnShootCallBack();
        }

        /// <summary>
        /// Reloads the current gun over its Reload seconds (scaled time, so a pause holds it).
        /// </summary>
        public void SetCharge()
        {
            StartCoroutine(DoCharge(curWeapon.Reload));
        }

        private IEnumerator DoCharge(float reloadTime)
        {
            if (SetIsInChargeCallBack != null)
                SetIsInChargeCallBack(true);
            float time = 0f;
            while (time < reloadTime)
            {
                yield return null;
                time += Time.deltaTime;
                if (SetChargeSliderPercentCallBack != null)
                    SetChargeSliderPercentCallBack(Mathf.Clamp01(time / reloadTime));
            }
            if (RefreshWeaponBullet != null)
                RefreshWeaponBullet();
            if (SetIsInChargeCallBack != null)
                SetIsInChargeCallBack(false);
        }

        /// <summary>
        /// Below 30% of maxHp the screen shows blood; at 0 the player dies and UIRevive opens.
        /// </summary>
        public void OnHit(float damage)
        {
            if (hp <= 0)
            {
                return;
            }
            hp = Mathf.Max(hp - damage / BuffRate(BuffType.ARMOR), 0f);
            if (OnHitCallBack != null)
                OnHitCallBack();
            SetScreenBlood(hp < maxHp * 0.3f);
            if (hp == 0)
            {
                // The level's timer holds while the player is dead, so a timed goal is not won on UIRevive.
                levelCtrl.canCountTime = false;
                GameApp.GetInstance().GetGameScene().PlayingState = PlayingState.GameLose;
                Singleton<UIMgr>.Instance.ShowUI(UIPage.UIRevive);
            }
        }

        public void DoRevive()
        {
            hp = maxHp;
            levelCtrl.canCountTime = true;
            if (OnHitCallBack != null)
                OnHitCallBack();
            SetScreenBlood(false);
        }

        private void SetScreenBlood(bool isActive)
        {
            UIInGame uiInGame = Singleton<UIMgr>.Instance.GetUI(UIPage.UIInGame) as UIInGame;
            if (uiInGame != null)
                uiInGame.SetScreenBlood(isActive);
        }

        public float GetHp()
        {
            return hp;
        }

        /// <summary>
        /// 2 while the endless buff is the given one: POWER doubles the damage dealt, ARMOR halves the damage taken.
        /// </summary>
        public float BuffRate(BuffType buff)
        {
            return Buff == buff ? 2f : 1f;
        }

        public void SetBuff(BuffType buff)
        {
            Buff = buff;
        }

        /// <summary>
        /// Switches to slot 0 or 1; the slot is kept in DynamicData.playerEquiGunIndex.
        /// </summary>
        public void ChangeWeapon(int index)
        {
            curWeapon = weapons[equipWeaponsID[index]];
            Singleton<DynamicData>.Instance.playerEquiGunIndex = index;
        }

        /// <summary>
        /// Puts the named gun, loaded, into the empty second slot, else into the current slot, and
        /// switches to it.
        /// </summary>
        public void DoTryWeapon(string name)
        {
            int slot = equipWeaponsID[1] == -1 ? 1 : Singleton<DynamicData>.Instance.playerEquiGunIndex;
            equipWeaponsID[slot] = weapons.FindIndex((Weapon w) => { return w.Name == name; });
            weapons[equipWeaponsID[slot]].BulletCount = weapons[equipWeaponsID[slot]].Charger;
            ChangeWeapon(slot);
        }

        public int[] GetEquipWeaponsID()
        {
            return equipWeaponsID;
        }
    }
}
