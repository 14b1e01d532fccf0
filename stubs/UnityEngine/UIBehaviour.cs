// Stand-in for Unity's UIBehaviour: base of the UI components.
namespace UnityEngine.EventSystems;

public abstract class UIBehaviour : MonoBehaviour { }
