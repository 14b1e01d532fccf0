// Stand-in for Unity UI's Toggle: keeps whether it is on; a change fires onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Toggle : Selectable
{
    [Serializable]
    public class ToggleEvent : UnityEvent<bool> { }

    [SerializeField] bool m_IsOn;
    [SerializeField] ToggleEvent m_OnValueChanged = new ToggleEvent();

    public ToggleEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

    public bool isOn
    {
        get => m_IsOn;
        set
        {
            if (m_IsOn == value) return;
            m_IsOn = value;
            m_OnValueChanged.Invoke(value);
        }
    }
}
