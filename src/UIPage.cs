using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public enum UIPage
{
    UICover, UISelectGun, UILevel, UIInGame, UIPause, UISetting, UIComplete, UIFail, UIRevive,
    UIShop, UIShowTip, UINeedBuy, UIGetReward, UIForceTip, UIBuyVip, UISign, UIDaily, UILottery,
    UIArena, UIRank, UIEndlessAccount, UIAchievementPanel, UIUnlockModel, UITryGun,
}
