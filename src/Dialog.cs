using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class Dialog
{
    public bool isAside;
    public int relatedMission;
    public List<DialogInfo> infos;
    public DialogEndAction endAction;
}
