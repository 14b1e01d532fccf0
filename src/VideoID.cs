/// <summary>
/// Video position ids passed to GameApp.DoVideo.
/// </summary>
public enum VideoID
{
    SelectGunFreeDiamond = -1,
    LevelFreeDiamond = -2,
    ShopFreeDiamond = -3,
    CompleteDouble = -4,
    Revive = -5,
    NotEnoughFree = -6,
    LotteryFree = -7,
    EndlessDouble = -10,
}
