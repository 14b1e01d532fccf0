// Stand-in for Unity UI's Button: its onClick event (a view's persistent calls and the code's listeners).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI;

public class Button : Selectable
{
    [Serializable]
    public class ButtonClickedEvent : UnityEvent { }

    [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

    public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }
}
