// Stand-in for Unity UI's Image: keeps its sprite and fill amount.
namespace UnityEngine.UI;

public class Image : MaskableGraphic
{
    [SerializeField] Sprite m_Sprite;
    [SerializeField] float m_FillAmount = 1f;

    public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
    public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
}
