/// <summary>
/// Video position ids passed to GameApp.DoVideo.
/// </summary>
public enum VideoID
{
    LevelFreeDiamond = -2,
}
