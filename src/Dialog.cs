using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// An NPC's lines for one mission. Aside dialogs go to the side tip instead of the dialog panel.
/// </summary>
[Serializable]
public class Dialog
{
    public bool isAside;
    public int relatedMission;
    public List<DialogInfo> infos = new List<DialogInfo>();
    public DialogEndAction endAction;
}
