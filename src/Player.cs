using System.Collections.Generic;
using UnityEngine;

namespace Zombie3D
{
    public class Player
    {
        public InputController InputController { get { return default; } }
        public LevelCtrl levelCtrl;
        public NoneParamDelegate OnShootCallBack;
        public NoneParamDelegate OnHitCallBack;
        public BoolParamDelagate SetIsInChargeCallBack;
        public System.Action<float> SetChargeSliderPercentCallBack;
        public NoneParamDelegate RefreshWeaponBullet;
        public void SetCharge() { }
        public float GetHp() { return default; }
        public void ChangeWeapon(int index) { }
        public void DoTryWeapon(string name) { }
        public int[] GetEquipWeaponsID() { return default; }
    }
}
