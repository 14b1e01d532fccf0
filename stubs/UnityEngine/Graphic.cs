// Stand-in for Unity UI's Graphic: keeps its colour; nothing is drawn.
namespace UnityEngine.UI;

public abstract class Graphic : EventSystems.UIBehaviour
{
    [SerializeField] Color m_Color = Color.white;

    public virtual Color color { get => m_Color; set => m_Color = value; }
    public virtual void SetNativeSize() { }
}
