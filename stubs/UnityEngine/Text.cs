// Stand-in for Unity UI's Text: keeps its text.
namespace UnityEngine.UI;

public class Text : MaskableGraphic
{
    [SerializeField] string m_Text = "";

    public virtual string text { get => m_Text; set => m_Text = value; }
}
