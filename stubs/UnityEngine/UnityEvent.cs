// Stand-in for Unity's UnityEvent: Invoke runs the persistent calls, then the listeners.
namespace UnityEngine.Events;

public class UnityEvent : UnityEventBase
{
    public void AddListener(UnityAction call) => listeners.Add(call);

    public void Invoke()
    {
        InvokeCalls();
        foreach (UnityAction call in listeners.ToArray()) call();
    }
}
