// Stand-in for Unity UI's Slider: a value kept between 0 and 1 (Unity's default minValue and maxValue; the game sets no other), whose change fires onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Slider : Selectable
{
    [Serializable]
    public class SliderEvent : UnityEvent<float> { }

    [SerializeField] float m_Value;
    [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

    public SliderEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

    public virtual float value
    {
        get => m_Value;
        set
        {
            value = Mathf.Clamp01(value);
            if (m_Value == value) return;
            m_Value = value;
            m_OnValueChanged.Invoke(value);
        }
    }
}
