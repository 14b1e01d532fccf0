// Stand-in for Unity's Animation: there are no clips, so Play plays nothing.
namespace UnityEngine;

public sealed class Animation : Behaviour
{
    public bool Play(string animation) => false;
}
