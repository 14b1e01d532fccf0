// Stand-in for Unity's EventSystem: a component that can be enabled and disabled.
namespace UnityEngine.EventSystems;

public class EventSystem : UIBehaviour { }
