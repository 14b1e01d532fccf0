using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class DialogInfo   // name not visible in the files: element type of Dialog.infos
{
    public bool getPrize;
    public string content;
}
