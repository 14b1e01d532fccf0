// Stand-in for Unity's UnityEvent<T0>: Invoke runs the persistent calls, which a view wires to methods without the value.
namespace UnityEngine.Events;

public class UnityEvent<T0> : UnityEventBase
{
    public void Invoke(T0 arg0) => InvokeCalls();
}
