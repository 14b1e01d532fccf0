// Stand-in for Unity UI's Selectable: keeps whether it is interactable.
namespace UnityEngine.UI;

public class Selectable : EventSystems.UIBehaviour
{
    [SerializeField] bool m_Interactable = true;

    public bool interactable { get => m_Interactable; set => m_Interactable = value; }
}
