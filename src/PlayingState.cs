namespace Zombie3D
{
    /// <summary>
    /// GameLose: the player is dead and UIRevive is open; enemies wait until a revive.
    /// </summary>
    public enum PlayingState
    {
        GamePlaying,
        GamePause,
        GameWin,
        GameLose,
    }
}
