// Stand-in for Unity UI's Toggle: keeps whether it is on.
namespace UnityEngine.UI;

public class Toggle : Selectable
{
    [SerializeField] bool m_IsOn;

    public bool isOn { get => m_IsOn; set => m_IsOn = value; }
}
