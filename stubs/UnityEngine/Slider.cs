// Stand-in for Unity UI's Slider: a value kept between 0 and 1 (Unity's default minValue and maxValue; the game sets no other).
namespace UnityEngine.UI;

public class Slider : Selectable
{
    [SerializeField] float m_Value;

    public virtual float value { get => m_Value; set => m_Value = Mathf.Clamp01(value); }
}
