using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public enum TipType
{
    CASH = 0,
    DIAMOND = 1,
    BUYGUN = 2,
    WatchVideoMaxTip = 5,
    BuyFailTip = 6,
    Msg = 7,
    Cash = CASH,        // UISelectGun.cs spelling (see contradictions)
    Diamond = DIAMOND,  // UISelectGun.cs spelling (see contradictions)
}
