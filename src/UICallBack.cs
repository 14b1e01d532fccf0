using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public delegate void UICallBack(string text, bool needAction);
