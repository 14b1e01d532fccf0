/// <summary>
/// Kind of a tip or reward: the page parameter of UINeedBuy, UINotEnough and UIShowTip, and a sign-in reward kind.
/// </summary>
public enum TipType
{
    CASH = 0,
    DIAMOND = 1,
    BUYGUN = 2,
    DiamondNotEnoughTip = 3,
    VideoCDTip = 4,
    WatchVideoMaxTip = 5,
    BuyFailTip = 6,
    Msg = 7,
}
