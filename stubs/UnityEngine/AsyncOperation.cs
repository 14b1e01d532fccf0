// Stand-in for Unity's AsyncOperation: done when the engine has loaded the scene at the end of the frame.
namespace UnityEngine;

public class AsyncOperation : YieldInstruction
{
    public bool isDone { get; internal set; }
}
