// Stand-in for Unity's Animation: there are no clips, so Play keeps the name asked for and nothing plays.
namespace UnityEngine;

public sealed class Animation : Behaviour
{
    string last;

    public bool isPlaying => false;

    public bool Play(string animation)
    {
        last = animation;
        return false;
    }
}
